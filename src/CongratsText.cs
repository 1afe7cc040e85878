/*
 * Shows a short praise message each time GameModel raises its kill event, and picks the wording by
 * how many kills came in quick succession. Each kill adds half a second to a countdown that Update
 * drains. When the countdown runs out the streak resets, so only rapid kills climb to the stronger
 * texts. Start fills the text table that OnReportedKill reads.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class CongratsText : MonoBehaviour {

	[SerializeField]
	private Animator _animator;
	[SerializeField]
	private TextMeshProUGUI _text;
	private int _streak = 0;
	private float _timer = 0;
	private Dictionary<int, string[]> _streakTexts;

	private void OnEnable () {
        GameModel.OnKillEnemy += OnReportedKill;
	}

     private void OnDisable() {

        GameModel.OnKillEnemy -= OnReportedKill;
     }


    // Use this for initialization
    void Start () {

		_animator.gameObject.SetActive (false);

		_streakTexts = new Dictionary<int, string[]> ();
		_streakTexts.Add (0, new string[]{"Cool!", "Great!", "Nice!", ":)", "Good Kill!", "Nice Kill!", "heh!)"});
		_streakTexts.Add (1, new string[]{"Double kill!", "Awesome Kill!", "Great Kill!", "Smash!"});
		_streakTexts.Add (2, new string[]{"Triple Kill!", "Yess!!"});
		_streakTexts.Add (3, new string[]{"Mega Kill!", "Massacre!", "Super Kill!"});
	}
	
	// Update is called once per frame
	void Update () {
		_timer -= Time.deltaTime;
		if (_timer < 0) {
			_streak = 0;
			_timer = 0;
		}
	}

	public void OnReportedKill() {
		_streak++;
        Debug.Log("OnReportedKill streak = " + _streak);
		// Time is added rather than set, so a fast run of kills builds up a longer window before
		// the streak resets.
		_timer += 0.5f;
		_animator.gameObject.SetActive (true);
		_animator.Play ("CongratsText1", 0, 0);

		int index = _streak - 1;
		// A streak of 1 maps to key 0, and longer streaks stop at key 3; for example, a streak of
		// 6 gives index 5, which is clamped to 3.
		index = Mathf.Clamp (index, 0, _streakTexts.Count - 1);
		string[] texts = _streakTexts[index];
		int textIndex = UnityEngine.Random.Range (0, texts.Length);
		_text.text = texts[textIndex];
	}

}
