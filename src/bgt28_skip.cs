using UnityEngine;
using System.Collections;

public class bgt28_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown() {
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		renderer.material.mainTexture = unclicked;
		
		skip();
	}
	
	/// <summary>
	/// Picks a random riddle other than the current one that this profile has not finished, and
	/// loads it.
	/// </summary>
	void skip(){
			//randomize bugtong_id
			bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
			
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
			System.Collections.ArrayList bugtong_results = db.SingleSelectWhereThree("level"+bgt28.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt28.level+"_status","=","'Deactive'","bugtong"+bgt28.level+"_id","=",bugtong_id.ToString());
			
			//if randomized bugtong_id is the current bugtong, re-randomize
			if (bugtong_id == bgt28.bugtong_id)
			{
						db.CloseDB();
					
					skip(); //randomize again
			}
			else
			{
					//if randomized bugtong id is already played, re-randomize
					if (bugtong_results.Count > 0)
					{
						db.CloseDB();
				
						skip(); //randomize again
					}
					else if (bugtong_results.Count <= 0)
					{
						//if null level<x>_score bugtong_id <x> rows will effect to bgt_<x>, create new level<x>_score row with score<x>_status = 'Active'
						db.BasicQuery("delete from level"+bgt28.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt28.level+"_id = "+bgt28.bugtong_id+")");
						db.BasicQuery("insert into level"+bgt28.level+"_score(profile_id,bugtong"+bgt28.level+"_id,score"+bgt28.level+"_time,score"+bgt28.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt28.myTimer.ToString("F0")+"', 'Active')");
						
						db.CloseDB();
					
						//then load new level with randomized bugtong id
						Application.LoadLevel("lvl"+bgt28.level+"_bugtong"+bugtong_id);
					}
			}
	}
}
