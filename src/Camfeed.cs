/*
 * Shows a device camera feed as the main texture of this object's renderer. Start asks for webcam
 * permission and, granted or not, schedules RunCam half a second later. The first RunCam builds
 * the texture through InitCam, then plays it and puts it on the material 0.35 seconds later.
 * CloseCam restores the blank texture at once and stops the device half a second later, while
 * quitting restores it and stops the device at once.
 */
using UnityEngine; 
using System.Collections; 

public class CamFeed: MonoBehaviour
{
    public GameObject playground;
	public Texture blankTexture;
	public Texture whiteTexture;

    private WebCamDevice[] cameras; 
	private WebCamTexture camfeed;

    private string frontCam;
    private string backCam;
    private string setCam;
	
    private bool requested;
    private bool initialized;

    private Vector3 storeRot;
    private Vector3 storeScl;

    public bool isFacing = true;

	IEnumerator Start()
    {
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {

        }
        else
        {
            Debug.Log("Error: No Cam authorization.");

        }
		StartCam();
    }
	
	void InitCam(){
	 initialized = true; 
         cameras = WebCamTexture.devices;

        SysMgr.camCount = cameras.Length;

        // When several cameras face the same way, the last one listed wins, and SysMgr.frontCam
        // ends up reflecting only the last device in the list.
        for (int i = 0; i < cameras.Length; i++)
        {
            if (cameras[i].isFrontFacing)
            {
                frontCam = cameras[i].name;
                SysMgr.frontCam = true;
            }
            else
            {
                backCam = cameras[i].name;
                SysMgr.frontCam = false;
            }
        }


        // If no camera faces the chosen way, setCam stays null.
        setCam = isFacing ? frontCam : backCam;


        if (cameras != null && cameras.Length > 0)
        {
            camfeed = null;
            camfeed = new WebCamTexture(setCam, 1024, 768, 15);
        }
        // Starts the device once during setup, then pauses it and shows the blank texture until
        // RunCam. Without a device there is no feed and the blank texture stays.
        if (camfeed != null)
        {
            camfeed.Play();
            GetComponent<Renderer>().material.mainTexture = camfeed;
            camfeed.Pause();
        }
        GetComponent<Renderer>().material.mainTexture = blankTexture;
        playground.SetActive(true);
	}
	
	void StartCam(){
     Invoke("RunCam", 0.5f);
	}
	
	void CloseCam(){
	// Before the first RunCam there is no feed to stop, so nothing changes.
	if(!initialized){return;}
	
	GetComponent<Renderer>().material.mainTexture = blankTexture;
	Invoke("ExitCam", 0.5f);
	}
	
	void ExitCam(){
	 if (camfeed != null && camfeed.isPlaying)
                camfeed.Stop();
	}
	
	void RunCam(){
	requested = false;
	if(!initialized){InitCam();}
	
	    if (camfeed == null){return;}
	    camfeed.Play();
	    Invoke("AssignCamFeedTexture", 0.35f);
	}
	
	void AssignCamFeedTexture(){
	GetComponent<Renderer>().material.mainTexture = camfeed;
	}

    void OnApplicationQuit()
    {
		GetComponent<Renderer>().material.mainTexture = blankTexture;
		// camfeed exists only after InitCam, and only when a device was listed.
		if(initialized && camfeed != null){
        camfeed.Stop();
		}
		initialized = false;
    }

}
