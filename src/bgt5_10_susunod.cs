/*
 * On release, sets audio_wrong so the next riddle's correct clip can play, then loads the scene
 * for the bugtong_nxt chosen earlier by bgt5_10's sunod.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.SqliteClient; 

public class bgt5_10_susunod : MonoBehaviour
	{
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;

	void OnMouseDown()
	  	{
		renderer.material.mainTexture = clicked;
		}
	void OnMouseUp ()
	  	{
		renderer.material.mainTexture = unclicked;
		bgt5_10.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_10.level+"_bugtong"+bgt5_10.bugtong_nxt);	
		}
	}
