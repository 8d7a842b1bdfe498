/*
 * Creates an extra camera at run time that looks straight down, orthographic, at only the Radar
 * layer. It draws into a small rectangle near the top-right of the screen, on top of lower-depth
 * cameras. Start must run first: it finds the tower camera and builds the camera that Update then
 * turns every frame, so the map's roll follows the tower camera's yaw.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour
{
    private Camera miniMapCamera;
    public Vector2 positionOnScreen = new Vector2(0, 0);
    public Vector2 size = new Vector2(200, 150);
    public GameObject miniCam;
    public GameObject towerCam;
    public GameObject thresholdCam;
    Rect miniMapRectangle;
    public bool transparent=false;

    void Start()
    {
        towerCam = GameObject.Find("TowerCam");
        thresholdCam = GameObject.Find("ThresholdCam");

        // Rect is in pixels from the bottom-left, so y here is always 35; on a 1920-wide screen
        // with the default 200 by 150 size, x is 1920 - 200 - 5 = 1715.
        miniMapRectangle = new Rect(Screen.width - size.x - 5, size.y - size.y + 35, size.x, size.y);

        miniCam = new GameObject("MiniMapCamera", typeof(Camera));

        miniMapCamera = miniCam.GetComponent<Camera>();
        // Depth 500 makes this camera render after cameras with a lower depth, so the map is drawn
        // over them.
        miniMapCamera.depth = 500;

        SetupMinimapCamera();
    }

    void SetupMinimapCamera()
    {

        miniMapCamera.transform.parent = transform;
        miniMapCamera.transform.position = new Vector3(3740, 1999, 4900);

        miniMapCamera.transform.Rotate(Vector3.right, 90f);

        miniMapCamera.orthographic = true;
        miniMapCamera.orthographicSize = 8000;
        miniMapCamera.clearFlags = CameraClearFlags.SolidColor;
        miniMapCamera.backgroundColor = Color.Lerp(Color.black, Color.white, 0.15F);
        miniMapCamera.farClipPlane = 2000;

        //mask uses binary logic, so this compiles only the needed layers into a single binary "value" for the camera to see
        int visionMask = 0;

        //set to see Radar layer
        visionMask |= 1 << LayerMask.NameToLayer("Radar");

        //enforce only allowed layers to be rendered
        miniMapCamera.cullingMask = visionMask;

        // Camera.rect takes fractions of the screen, so the pixel rectangle is divided out; 1715 /
        // 1920 gives an x of about 0.893.
        miniMapCamera.rect = new Rect(
            miniMapRectangle.x / Screen.width,
            miniMapRectangle.y / Screen.height,
            miniMapRectangle.width / Screen.width,
            miniMapRectangle.height / Screen.height
        );

    }


    void Update()
    {
        Quaternion newSyncedRotation = new Quaternion();

        // Only the z (roll) angle comes from the tower camera; a tower yaw of 30 degrees gives 93
        // - 30 = 63. Update reads towerCam, which Start looks up by name.
        float heading = (-towerCam.transform.localEulerAngles.y) + 93;

        newSyncedRotation.eulerAngles = new Vector3(
            miniMapCamera.transform.localEulerAngles.x,
            miniMapCamera.transform.localEulerAngles.y,
            heading
        );

        miniMapCamera.transform.rotation = newSyncedRotation;


    }
}
