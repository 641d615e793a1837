/*
 * A tree node pairing a board position with a value and child nodes; GetSkipNode returns one
 * holding the skip position, with overAB set to true.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeepThinkNode {

    public List<DeepThinkNode> nodes;

    public BoardPosition posi;

    public float value;

    public bool? turn;

    public bool overAB;

    static public DeepThinkNode GetSkipNode()
    {
        var t = new DeepThinkNode();
        t.overAB = true;
        t.posi = BoardPosition.GetSkipPosition();
        return t;
    }
}
