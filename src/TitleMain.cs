/*
 * Runs the title screen: each tap spawns a sprite that walks along a random path, holding the
 * flash button repeats a camera-flash effect, and the start button loads Home. Start picks one of
 * three walk modes, and the mode decides which sprite and scale TitleAClick gives each walker.
 * Update moves each walker by the time since it spawned and destroys it at its end point. It also
 * drives the hold-to-repeat flash that FlashPressDown and FlashPressUp switch on and off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleMain : MonoBehaviour
{
  
  
  [SerializeField]
  GameObject walkObject;
  
  [SerializeField]
  GameObject parentAsobi;
  
  [SerializeField]
  Sprite[] walkImage;
  
  [SerializeField]
  Image FlashPanel;
    
  [SerializeField]
  Image Flash2Panel;
  
  List<WalKObjectStatus> walkObjectList;
  
  /// <summary>
  /// Mode 0 uses sprites from index 1 upward, mode 1 always uses sprite 0, and mode 2 uses any
  /// souvenir sprite at a smaller scale; chosen once in Start.
  /// </summary>
  int walkTylpeFlag;
  
  bool longDownFlag;
  
  float longDownTime;
  
  SoundManager soundManager;

  // Use this for initialization
  void Start()
  {

    Input.multiTouchEnabled = false;
    UmaManager.Init();

    soundManager = SoundManager.Instance;
    
    walkObjectList = new List<WalKObjectStatus>();
    
    longDownFlag = false;
    
    var rn = GameManager.GetRandom(100);
    
    // Integer division sends rn from 90 up to mode 1 (e.g. 95 / 10 = 9); values below 3 give mode
    // 2, and the rest keep mode 0.
    if((rn / 10) == 9){
      walkTylpeFlag = 1;
    }else if (rn < 3){
      walkTylpeFlag = 2;
      StartCoroutine(GetOmiyageSprite());
    }

    soundManager.StopBGM();

  }

  void Update()
  {
     
    if (walkObjectList.Count > 0)
    {
        // Runs backwards so RemoveAt does not shift entries still to be visited.
        for (int i = walkObjectList.Count - 1; i >= 0; --i)
        {
            GameObject obj = walkObjectList[i].GetwalkObject();
            float time = Time.timeSinceLevelLoad - walkObjectList[i].GetStartTime();
            float rate = time / walkObjectList[i].GetMoveTime();
            // Vector3.Lerp clamps rate to 1, so once the move time has passed the walker sits on
            // its end point and the check below removes it.
            obj.transform.localPosition = Vector3.Lerp(walkObjectList[i].GetStartPosition(), walkObjectList[i].GetEndPosition(), rate);
            Vector3 pos = obj.transform.localPosition;
            
            // A negative start x means the walker moves right, so it ends once x reaches the end
            // x; otherwise it moves left.
            if(walkObjectList[i].GetStartPosition().x < 0){
              if (walkObjectList[i].GetEndPosition().x <= pos.x)
                {
                    Destroy(obj);
                    walkObjectList.RemoveAt(i);
                }
            }else{
               if (walkObjectList[i].GetEndPosition().x >= pos.x)
                {
                    Destroy(obj);
                    walkObjectList.RemoveAt(i);
                }
            }
        }
    }
    if(longDownFlag){
      longDownTime += Time.deltaTime;
      if(longDownTime >= 0.2f){
        longDownTime = 0;
        FlashClick();
      }
    }

   }

  public void StartClick()
  {  
  
  
    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
    SceneManager.LoadScene("Home");
  }
  
  public void FlashClick()
  {  
  
    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.SHUTTER));
    // Only a result of 4 picks the second panel.
    if(GameManager.GetRandom(20)==4){
      StartCoroutine(MonitorFlash2());
    }else{
      StartCoroutine(MonitorFlash());
    }
  
  }
  
  IEnumerator GetOmiyageSprite()
  {
    // Replaces the inspector sprites with 36 slots loaded from souvenir_001 to souvenir_036;
    // yielding each sprite waits a frame, so the slots fill one per frame.
    walkImage = new Sprite[36];
    for(int i = 0 ; i < 36 ; i++){
      string spNo = (i+1).ToString("D3");
      
      Sprite sp = Resources.Load<Sprite>("Omiyage/souvenir_"+spNo+"");
      yield return sp;
      walkImage[i] = sp;
    
    }

  }

  public void TitleAClick()
  {
    if (walkObjectList.Count < 50)
    {
    
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
        GameObject obj = Instantiate(walkObject);
        Vector3 start, end;
        // E.g. a random result of 7 gives (7 + 3) / 10 = 1.0 second to cross.
        float moveTime = (float)((GameManager.GetRandom(48) + 3) / 10.0);
        float timeSinceLevelLoad = Time.timeSinceLevelLoad;
        float rate = (float)((GameManager.GetRandom(28) + 3) / 10.0);
        // Results 0 to 1200 map to -600 to 600.
        float startPosY = GameManager.GetRandom(1201) - 600;
        float endPosY = (GameManager.GetRandom(1201) - 600);
        // When this holds, the end height matches the start, so the walker crosses flat.
        if(GameManager.isRate(10f)){
          endPosY = startPosY;
        }
        
        if(GameManager.isRate(50f)) {
            start = new Vector3(-500f, startPosY, 0f);
            end = new Vector3(500f, endPosY, 0f);
        }else{
            start = new Vector3(500f, startPosY, 0f);
            end = new Vector3(-500f, endPosY, 0f);
        }
        

        GameObject childObj = obj.transform.Find("Image").gameObject;

        if (walkImage.Length > 0)
        {
        
            int spnum = GameManager.GetRandom(walkImage.Length);
            
            if(walkTylpeFlag == 0){
              spnum = (GameManager.GetRandom(8) + 1);
            }else if (walkTylpeFlag == 1){
              spnum = 0;
            }
            
            childObj.GetComponent<Image>().sprite = walkImage[spnum];
            
            
           
        }
        
        childObj.GetComponent<Image>().preserveAspect = true;
        
        // Souvenir mode narrows the scale range; e.g. a result of 2 gives 0.5.
        if(walkTylpeFlag == 2){
          rate = (float)((GameManager.GetRandom(12) + 3) / 10.0);
        }
        
        
        
        obj.transform.localPosition = start;
        // Passing false keeps the local position set above, now relative to parentAsobi.
        obj.transform.SetParent(parentAsobi.transform, false);
        obj.transform.localScale = new Vector3(rate, rate, 1.0f);
        obj.SetActive(true);

        WalKObjectStatus status = new WalKObjectStatus(obj, start, end, moveTime, timeSinceLevelLoad);
        walkObjectList.Add(status);
    }
  }
  
  public void FlashPressDown()
  {
    longDownFlag = true;
  }
  
  public void FlashPressUp()
  {
    longDownFlag = false;
    longDownTime = 0;
  }
  
  
  IEnumerator MonitorFlash()
  {
    // An already lit panel is left alone, so a new flash does not extend it.
    if(!FlashPanel.enabled){
      FlashPanel.enabled = true;
      yield return new WaitForSeconds(0.1f);
      FlashPanel.enabled = false;
    }
  }
  
  IEnumerator MonitorFlash2()
  {
    if(!Flash2Panel.enabled){
      Flash2Panel.enabled = true;
      yield return new WaitForSeconds(0.1f);
      Flash2Panel.enabled = false;
    }
  }
  
  /// <summary>
  /// Pause or focus changes end any hold, so the repeat flash stops even without a release event.
  /// </summary>
  void OnApplicationPause(bool pauseStatus) {
    Debug.Log("OnApplicationPause");
    FlashPressUp();
  
  }

  void OnApplicationFocus(bool focusStatus){
    Debug.Log("OnApplicationFocus()");
    FlashPressUp();
  
  }
  
}
