/*
 * Builds a stack of RawImage children from the SetImage textures and steps this panel through them
 * on click. ImageStart places each image further along local y and z. tachImage sets a target
 * shifted by (0, 100, -180), Update lerps toward it, and a 0.8 second timer ends the move. After
 * the last image the target returns to zero, and flg blocks new clicks while a move runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;


public class ImageAnimation : MonoBehaviour
{
    private Vector3 movepos;
    private Vector3 nextpos;
    private int y = 100, z = -180;
    private int count = 0;
    public float movespeed = 5.0f;
    public bool flg = false;
    public Texture[] SetImage;
    public int setYpos = -280;
    public int setZpos = 500;
    private int nowYpos;
    private int nowZpos;

    // Use this for initialization
    void Start() {
        ImageStart();

        

    }

    // Update is called once per frame
    void Update() {
        if (flg) {
            transform.localPosition = Vector3.Lerp(transform.localPosition, nextpos,  movespeed * Time.deltaTime);
        }

    }

    void ImageStart(){
        GameObject[] objArr = new GameObject[this.SetImage.Length];



       
        for (int i = 0; i < this.SetImage.Length; i++)
        {
            // nowYpos and nowZpos start at 0. With the defaults, image 0 sits at (0,0,0), image 1
            // at (0,-280,500) and image 2 at (0,-560,1000).
            objArr[i] = new GameObject("Image" + i.ToString());
            objArr[i].AddComponent<CanvasRenderer>();
            var uiImage = objArr[i].AddComponent<RawImage>();
            uiImage.texture = this.SetImage[i];
            objArr[i].GetComponent<RawImage>().SetNativeSize();
            RectTransform rec = objArr[i].GetComponent<RectTransform>();
            // The fixed 512 by 296 size overrides the native size set just before.
            rec.sizeDelta = new Vector2(512,296);
            objArr[i].transform.SetParent(this.transform);
            objArr[i].transform.localPosition = Vector3.zero;
            rec.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            objArr[i].transform.rotation = this.transform.rotation;
            objArr[i].transform.localPosition = new Vector3(0,nowYpos, nowZpos);
            var eventTrigger = objArr[i].AddComponent<EventTrigger>();
            //EventTriggerの追加
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            // Every image gets a click trigger that calls tachImage, so clicking any of them
            // advances the whole panel.
            entry.callback.AddListener((eventData) => { this.tachImage(); });
            eventTrigger.triggers.Add(entry);
            //EventTriggerの終わり

            nowYpos += setYpos;
            nowZpos += setZpos;
        }
        for (int i = 0; i < this.SetImage.Length; i++)
        {
            // Because SetAsFirstSibling runs for each image in turn, the last image ends up first
            // in sibling order and so is drawn beneath the others.
            objArr[i].transform.SetSiblingIndex(this.SetImage.Length - i);
            if (objArr[0])
            {
                objArr[i].transform.SetAsFirstSibling();
            }
                
        } 

    }

    public void tachImage() {
        if (flg) { return; }
        // Update moves a fixed fraction of the remaining gap each frame, so the panel approaches
        // nextpos without landing on it exactly.
        nextpos = transform.localPosition + new Vector3(0, y, z);
        count++;
        // With three images, clicks take count to 1, then 2, then 3. At 3 it wraps to 0 and sends
        // the panel back to the origin.
        if (count >= SetImage.Length) { nextpos = Vector3.zero; count = 0;  }
        flg = true;
        Invoke("timerstop", 0.8f);
        Debug.Log(count);
    }

    public void Inter() {
        // Ends a move under way, then pushes count past SetImage.Length so tachImage takes the wrap
        // branch and returns to the first image.
        CancelInvoke("timerstop");
        flg = false;
        // For example, with three images and count 1, count becomes 5 here and 6 inside tachImage.
        count += SetImage.Length+1;
        tachImage();
    }

    public void timerstop() {
        // Snaps to exactly zero when the return move ends, since the lerp alone would leave the
        // panel short.
        if (count == 0 && transform.localPosition != Vector3.zero) { transform.localPosition = Vector3.zero; }
        flg = false;
    }

}
