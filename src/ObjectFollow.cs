using UnityEngine;

public class ObjectFollow : MonoBehaviour
{
		public GameObject[] trails;

		void Start ()
		{
				setTrail ();
		}

		// Shows the trail saved under TrailNo and hides the others.
		public void setTrail ()
		{
				for (int i=0; i<trails.Length; i++) {
						trails [i].SetActive (i == PlayerPrefs.GetInt ("TrailNo", 0));
				}
		}
}
