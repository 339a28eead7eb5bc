using UnityEngine;
using System.Collections;

public class bgt25_skip : MonoBehaviour {

	/* Sa OnMouseUP, Dun mag tatawag ng bagong function sa dbAccess scripts na naa 'gameobject' 'mong "GetComponent<"dbAccess">()
	 * ang tawag (parameter) sa "GetComponent<dbAccess>()" ay always "dbAccess" kada mag lalagay ka ng function, kwento mo sa mga kasamahan mo
	 */

	public Texture clicked, unclicked;
	/// <summary>
	/// Random.Range with int bounds returns an int from 1 up to bgtLast - 1. It is stored as a
	/// float, which prints without decimals, for example "7".
	/// </summary>
	float bugtong_id;

	void OnMouseDown() {												//Function kapag nadindot yung button
		gameObject.renderer.material.mainTexture = clicked;				//Gaamit ka to mag palit ng button image na pressed na (kagaya dunsa package na may on/ off)
	}

	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;			//Eto naman gagamitin mong ized button image ulit
		skip();
	}

	/// <summary>
	/// Retries by recursion until it draws a riddle that is neither the current one nor marked
	/// 'Deactive' (solved) for this profile. The database is closed before each retry.
	/// </summary>
	void skip(){
		bugtong_id=Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess dbManager= GetComponent<dbAccess>();					//tawag sa DB access (empty parameter kasi locally meang kapareha)
		dbManager.OpenDB("bugtong.db");									//pagbukas ng db

		//Randomizer para sa bugtong
		
		ArrayList bgt_random= dbManager.SingleSelectWhereThree("level"+bgt25.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt25.level+"_status","=","'Deactive'","bugtong"+bgt25.level+"_id","=",bugtong_id.ToString());

		if(bugtong_id==bgt25.bugtong_id){
			dbManager.CloseDB();
			skip();
		}
		else if(bgt_random.Count>0){
			dbManager.CloseDB();
			skip();
		}
		else{
			// The current riddle's score row is dropped. A new 'Active' row for the drawn riddle
			// carries over the remaining seconds, and then scene "lvl{level}_bugtong{id}" loads.
			dbManager.BasicQuery("delete from level"+bgt25.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt25.level+"_id = "+bgt25.bugtong_id+")");
			dbManager.BasicQuery("insert into level"+bgt25.level+"_score(profile_id,bugtong"+bgt25.level+"_id,score"+bgt25.level+"_time,score"+bgt25.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt25.myTimer.ToString("F0")+"', 'Active')");
			dbManager.CloseDB();

			Application.LoadLevel("lvl"+bgt25.level+"_bugtong"+bugtong_id);
		}

	}
}
