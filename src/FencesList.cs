/*
 * Groups the segments of one fence. The first reported segment loss raises GameModel's
 * destroyed-fence count once, and RemoveFromList unregisters from GameModel each segment that
 * still exists.
 */
using UnityEngine;

public class FencesList : MonoBehaviour {
	
	public Transform [] Fences;
	private GameObject fenceInfo;
	private bool _reportedDestroyed = false;

	// Use this for initialization
	void Start () {
		
	}
	
	public void OnSegmentDestroyed() {
		if (!_reportedDestroyed) {
			_reportedDestroyed = true;
			if (fenceInfo != null) {
				fenceInfo.SetActive(false);
			}
			GameModel.DestroyedFences++;
			
		}
	}

	public void RemoveFromList() {
		for (int i = 0; i < Fences.Length; i++) {
			if (Fences[i] != null) {
				GameModel.RemoveFence(Fences[i]);
			}
		}
	}
	

	
}
