/*
 * Sizes the web view margin from the screen on start, and returns to Home with a sound when its
 * end button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class WebMain : MonoBehaviour {
  
  
  
  public Canvas canvas;

  // Use this for initialization
  void Start () {
  
    WebviewManager web = this.gameObject.GetComponent<WebviewManager>();
    
    Debug.Log("画面サイズ　" + Screen.width + ":" + Screen.height);
    
    var con = Screen.width/780.0f;
    var space = 200 * con;
    
    Debug.Log("scale:"+con+"   space:"+ space);
    
    var def = 0.15625f;
    var spc = space/Screen.height;
    
    Debug.Log("def:" + def + "    spc:" + spc);
    Debug.Log("margin"+ ((spc*200)+200));
    
    // E.g. on 1080x1920, spc is about 0.144, so spc*200 ≈ 28.8 and the margin becomes 228; at 10
    // or below, no margin is set.
    if(spc*200 > 10){
      int num = (int)((spc*200) + 200);
      web.ChangeWebViewMargins(num);
    }
    
  }
  
  // Update is called once per frame
  void Update () {
  
  }
  
  public void EndClick(){
    SoundManager.Instance.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
    SceneManager.LoadScene("Home");
  
  }
  
  
}
