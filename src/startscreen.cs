/*
 * Runs a clickable 3D start menu that glides a camera between page objects and starts or pauses a
 * ride. Start finds scene objects by name, hides the three ride cameras and schedules startGame at
 * once. Each frame, Update eases the start-screen camera toward target. A press blinks the clicked
 * text, and a release can change the page, toggle 3D mode, start the game or quit. startGame and
 * showMenu swap the active cameras and message Loopingcoaster, and mode_3d picks either the two
 * dive cameras or the mono one.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class startscreen : MonoBehaviour
{
    public GameObject startscreencamera;
    public GameObject divecamera1;
    public GameObject divecamera2;
    public GameObject monocamera;
    public Transform target;
    public float smoothTime;
    public GameObject playbutton;
    public GameObject play_target;
    public GameObject play_away;
    public GameObject play_show;
    public GameObject loopingcoaster;
    public Texture2D nextbutton;
    public GameObject particle;
    public GameObject hitObject;
    /// <summary>
    /// Holds SmoothDamp's current speed between frames and is passed by reference, so the glide
    /// stays continuous.
    /// </summary>
    private Vector3 velocity;
    public string currentPageName;
    public bool mode_3d;
    public GameObject hook_3dmode;
    public startscreen()
    {
        // This is roughly the number of seconds SmoothDamp takes to reach target, so 13.3 gives a
        // slow glide.
        this.smoothTime = 13.3f;
        this.velocity = Vector3.zero;
        this.mode_3d = true;
    }
    
    public virtual void Start()
    {
        this.startscreencamera = GameObject.Find("StartScreenCamera");
        this.divecamera1 = GameObject.Find("Camera_left");
        this.divecamera2 = GameObject.Find("Camera_right");
        this.monocamera = GameObject.Find("Camera_mono");
        // Each Find needs an active object with exactly that name. If Find returns null, using its
        // result here or later throws.
        this.target = GameObject.Find("MenuPage").transform;
        this.divecamera1.active = false;
        this.divecamera2.active = false;
        this.monocamera.active = false;
        this.playbutton = GameObject.Find("Play");
        this.play_target = GameObject.Find("Play_Show");
        this.loopingcoaster = GameObject.Find("Loopingcoaster");
        this.hook_3dmode = GameObject.Find("hook");
        // Because this is scheduled at once, the ride starts 0.2 s after load, in the mode that
        // mode_3d holds, which is true by default.
        this.StartCoroutine(this.startGame());
    }
    
    public virtual void Update()
    {
        this.startscreencamera.transform.position = Vector3.SmoothDamp(this.startscreencamera.transform.position, this.target.position, ref this.velocity, this.smoothTime);
        Ray ray;
        RaycastHit hit;
        if (Input.GetMouseButtonDown(0))
        {
            ray = this.startscreencamera.camera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                this.hitObject = hit.transform.gameObject;
                UnityEngine.Debug.Log("Hit gameobject" + this.hitObject.name);
                // The press only gives feedback; page changes wait for the release below.
                this.StartCoroutine(this.Blink(this.hitObject));
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            ray = this.startscreencamera.camera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                this.hitObject = hit.transform.gameObject;
                UnityEngine.Debug.Log("Hit gameobject" + this.hitObject.name);
                // These checks read the page from before this click. Clicking Play from another
                // page first moves to PlayPage, if that object exists, and only a later click on
                // Play starts the game.
                if (this.currentPageName == "PlayPage" && this.hitObject.name == "Play")
                {
                    this.StartCoroutine(this.startGame());
                }
                if (this.currentPageName == "ExitPage" && this.hitObject.name == "Exit")
                {
                    UnityEngine.Application.Quit();
                }
                // A clicked object named X moves the camera to the object named XPage when one
                // exists; otherwise the page stays the same.
                if (GameObject.Find(this.hitObject.name + "Page") != null)
                {
                    this.currentPageName = this.hitObject.name + "Page";
                    this.target = GameObject.Find(this.hitObject.name + "Page").transform;
                }
                // Picks Play_Away on the exit page and Play_Show on any other page. This is
                // recomputed on every release that hits an object.
                if (this.currentPageName == "ExitPage")
                {
                    this.play_target = GameObject.Find("Play_Away");
                }
                else
                {
                    this.play_target = GameObject.Find("Play_Show");
                }
                // Flips the 3D option and shows hook while it is on; startGame reads mode_3d to
                // choose the dive or mono cameras.
                if (this.currentPageName == "PlayPage" && this.hitObject.name == "3dmode")
                {
                    this.mode_3d = !this.mode_3d;
                    if (this.mode_3d)
                    {
                        this.hook_3dmode.active = true;
                    }
                    else
                    {
                        this.hook_3dmode.active = false;
                    }
                }
            }
        }
    }
    
    public virtual IEnumerator Blink(GameObject ho)
    {
        // A clicked object without a TextMesh doesn't blink. Afterwards the colour always returns
        // to black, not to its earlier colour.
        TextMesh myTextMesh = (ho.GetComponent(typeof(TextMesh)) as TextMesh);
        if (myTextMesh == null)
        {
            yield break;
        }
        myTextMesh.color = Color.red;
        yield return new WaitForSeconds(0.2f);
        myTextMesh.color = Color.black;
    }
    
    public virtual IEnumerator startGame()
    {
        // This delay is the same length as the red flash in Blink.
        yield return new WaitForSeconds(0.2f);
        if (this.mode_3d)
        {
            this.divecamera1.active = true;
            this.divecamera2.active = true;
            this.monocamera.active = false;
        }
        else
        {
            this.monocamera.active = true;
            this.divecamera1.active = false;
            this.divecamera2.active = false;
        }
        this.startscreencamera.active = false;
        // SendMessage calls startRide on the scripts of Loopingcoaster. With the default options,
        // Unity logs an error if no script has that method.
        this.loopingcoaster.SendMessage("startRide");
    }
    
    public virtual void showMenu()
    {
        // Reverses startGame's switch, leaving only the start-screen camera on, and then pauses
        // the ride.
        this.startscreencamera.active = true;
        this.divecamera1.active = false;
        this.divecamera2.active = false;
        this.monocamera.active = false;
        this.loopingcoaster.SendMessage("pauseRide");
        UnityEngine.Debug.Log("PauseRide");
    }
    
    public virtual void OnGUI()
    {
    }
    
    public virtual void Main()
    {
    }
}
