using UnityEngine;
using UnityEngine.UI;
using Cross.WebService;
public class LoadCommonManager : MonoBehaviour
{
	[SerializeField]
	private
	Text excellentText;
	[SerializeField]//here you put the reference to the UI


	private
	Text greatText;
	[SerializeField]//here you put the reference to the UI


	private
	Text goodText;
	[SerializeField]//here you put the reference to the UI


	private
	Text missText;
	[SerializeField]//here you put the reference to the UI

	private
	Text shootRate;

	void Start()
	{
		// Requests the shared statistics once, when the component starts.
		LoadSeverData ();

	}







	void LoadSeverData()
	{

		LoadCommonService.LoadLoadCommonUser( (LoadCommonData m) => {
			// Stops when there is no response, no entries or an empty first entry. Only the first
			// entry is shown.
			if (m == null||m.list.Length == 0 || m.list [0] == null) {
				return;
			}


			excellentText.text = "Excellent : " +  m.list [0].excellent.Value.ToString();
				
	





		});
			



	}

	}
