/*
 * Plain holder for one record: two int lists, the turn, senteGote and result values, and a
 * cpuLevel array.
 */
using System.Collections.Generic;

public class ReversiKifu {
    public List<int> kifuIntList = new List<int>();
    public List<int> evaluteIntList = new List<int>();
    public int turn;
    public int senteGote;
    public int result;
    public int[] cpuLevel = new int[2];
    public ReversiKifu() { }
    /// <summary>
    /// Stores the passed list and array references, not copies, so later changes made by the caller
    /// show through.
    /// </summary>
    public ReversiKifu(List<int> kifuIntList, List<int> evaluteIntList, int turn, int senteGote, int result, int[] cpuLevel) {
        this.kifuIntList = kifuIntList;
        this.evaluteIntList = evaluteIntList;
        this.turn = turn;
        this.senteGote = senteGote;
        this.result = result;
        this.cpuLevel = cpuLevel;
    }
}
