/*
 * Re-arms bgt24.audio_wrong and loads the scene of bgt24.bugtong_nxt, the puzzle rand chose after
 * the solve.
 */
using UnityEngine;

public class bgt24_susunod : MonoBehaviour
{
  public Texture clicked;
  public Texture unclicked;

  float bugtong_id;

  void OnMouseDown()
  {
    gameObject.renderer.material.mainTexture = clicked;
  }

  void OnMouseUp()
  {
    gameObject.renderer.material.mainTexture = unclicked;

    bgt24.audio_wrong = true;

    Application.LoadLevel("lvl"+bgt24.level+"_bugtong"+bgt24.bugtong_nxt);
  }
}
