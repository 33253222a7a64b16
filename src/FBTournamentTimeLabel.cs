/*
 * Each frame rewrites the label on this object from FBTournamentTimeManager.timeLeft. The label is
 * empty and red when no tournament is available, and grey "calculating" text while timeLeft is
 * exactly zero. Otherwise it is a cyan countdown, in Turkish or English by the system language.
 * Once timeLeft has gone negative, it asks the time manager's singleton to Init again instead of
 * writing text.
 */
using UnityEngine;

public class FBTournamentTimeLabel : MonoBehaviour
{
	private UILabel label;
	private string time = string.Empty;

	void Awake()
	{
		// Looked up once, so a UILabel must already be on this object when Awake runs.
		label = GetComponent<UILabel>();
	}

	void Update ()
	{
		if(!FBTournamentManager.tournamentAvailable)
		{
			label.text = string.Empty;
			label.color = Color.red;
		}
		else if(FBTournamentTimeManager.timeLeft == System.TimeSpan.Zero)
		{
			label.text = GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish? "Hesaplanıyor.." : "Calculating Time Left..";
			label.color = Color.grey;
		}
		else 
		{
			if(FBTournamentTimeManager.timeLeft.TotalSeconds > 0)
			{
				if(GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
				{
					// Zero days, hours or minutes are left out, but seconds always appear. For
					// example, 2 days, 0 hours, 5 minutes and 9 seconds gives "2 days 5 minutes 9
					// seconds left".
					time = (FBTournamentTimeManager.timeLeft.Days > 0? FBTournamentTimeManager.timeLeft.Days + " gün " : string.Empty)
					+ (FBTournamentTimeManager.timeLeft.Hours > 0? FBTournamentTimeManager.timeLeft.Hours + " saat " : string.Empty)
					+ (FBTournamentTimeManager.timeLeft.Minutes > 0? FBTournamentTimeManager.timeLeft.Minutes + " dakika " : string.Empty)
					+ FBTournamentTimeManager.timeLeft.Seconds + " saniye kaldı";
					label.text = time;
				}
				else
				{
					time = (FBTournamentTimeManager.timeLeft.Days > 0? FBTournamentTimeManager.timeLeft.Days + " days " : string.Empty)
					+ (FBTournamentTimeManager.timeLeft.Hours > 0? FBTournamentTimeManager.timeLeft.Hours + " hours " : string.Empty)
					+ (FBTournamentTimeManager.timeLeft.Minutes > 0? FBTournamentTimeManager.timeLeft.Minutes + " minutes " : string.Empty)
					+ FBTournamentTimeManager.timeLeft.Seconds + " seconds left";
					label.text = time;
				}
			}
			else
			{
				// The previous text stays on the label, and Init is called again on every frame
				// while timeLeft stays negative.
				Singleton<FBTournamentTimeManager>.Instance.Init();
			}
			label.color = Color.cyan;
		}
	}
}
