/*
 * Owns the score, gansipoints and tickets text meshes, formats each value through TextFormatter
 * and commits every change. It stores itself in a static instance in Awake. On every enable it
 * registers with GameManager and refreshes the points, plus the tickets when that text exists,
 * from ApplicationManager.
 */
using UnityEngine;

public class ScoreGansipointsBar : MonoBehaviour {
	
	public tk2dTextMesh scoreText;
	public tk2dTextMesh gansipointsText;
	public tk2dTextMesh ticketsToSolvimexText;
	
	public static ScoreGansipointsBar instance;
	
	void Awake() {
		// If several bars exist, the last one to wake is the one held here.
		instance = this;
	}
	
	void OnEnable() {
		
		GameManager.scoreGansipointsBar = this;
		SetGansipoints(ApplicationManager.Gansipoints);
		// The tickets text is optional in some scenes; SetTicketsToSolvimex itself has no null
		// check.
		if (ticketsToSolvimexText != null) {
			SetTicketsToSolvimex(ApplicationManager.TicketsToSolvimex);
		}
	}
	
	public void SetScore(int score) {
		scoreText.text = TextFormatter.FormatScore(score);
		scoreText.Commit();
	}
	
	public void SetGansipoints(int gansipoints) {
		gansipointsText.text = TextFormatter.FormatGansipoints(gansipoints);
		gansipointsText.Commit();
	}
	
	public void SetTicketsToSolvimex(int ticketsToSolvimex) {
		ticketsToSolvimexText.text = TextFormatter.FormatTicketsToSolvimex(ticketsToSolvimex);
		ticketsToSolvimexText.Commit();
	}
}
