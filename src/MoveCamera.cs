/*
 * Moves the camera. Before launch, a left-button drag pans it in its own plane and y and z are
 * clamped to their limits. The scroll wheel eases it along world x, a two-finger pinch moves it
 * along its local z, and x is kept just inside the zoom bounds. After launch, FixedUpdate makes it
 * follow the generated ship's y and z. `velocity` is shared by the scroll easing and the follow
 * easing.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class MoveCamera : MonoBehaviour {

    private Vector3 mouseOrigin;
    private bool isPanning;
    private Vector3 ResetCamera;
    private Vector3 Origin;
    private Vector3 Diference;
    private bool Drag = false;
    public float turnSpeed = 4.0f;
    public float panSpeed = 4.0f;
    public float zoomSpeed = 4.0f;
    public float zMax;
    public float zMin;
    public float yMax;
    public float yMin;
    private Vector3 velocity = Vector3.zero;
    public float smoothTime = 0.6f;

    public float xMaxZoom;
    public float xMinZoom;

    public GameObject vaisseau;

    void Start () {
        ResetCamera = Camera.main.transform.position;
    }

	void Update () {

        if (!DATA.instance.isLaunch)
        {
            // A drag can only start while both joystick axes read zero, and any stick input
            // cancels one in progress.
            if (CrossPlatformInputManager.GetAxis("Vertical") == 0 && CrossPlatformInputManager.GetAxis("Horizontal") == 0)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    mouseOrigin = Input.mousePosition;
                    isPanning = true;
                }
            }
            else
            {
                isPanning = false;
            }

            if (!Input.GetMouseButton(0))
            {
                isPanning = false;
            }

            if (isPanning)
            {
                // mouseOrigin stays fixed for the whole drag, so the offset grows with the
                // distance dragged and is applied again every frame; a larger drag moves the
                // camera faster rather than further.
                Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);

                Vector3 move = new Vector3(pos.x * panSpeed, pos.y * panSpeed, 0);
                transform.Translate(move, Space.Self);

            }
            // Each axis is clamped separately, and only while not launched.
            if (transform.localPosition.z <= zMin)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, zMin);
            }
            if (transform.localPosition.y <= yMin)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, yMin, transform.localPosition.z);
            }
            if (transform.localPosition.z >= zMax)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, zMax);
            }
            if (transform.localPosition.y >= yMax)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, yMax, transform.localPosition.z);
            }
        }

        if (transform.localPosition.x <= xMaxZoom)
        {
           // Scroll zoom only runs while x is inside the zoom bounds and no stick is held. The
           // target is pushed 10000 units per wheel unit and eased with twice smoothTime, so each
           // frame covers only part of that jump.
           if (transform.localPosition.x >= xMinZoom && CrossPlatformInputManager.GetAxis("Vertical") == 0 && CrossPlatformInputManager.GetAxis("Horizontal") == 0)
            {
                float scroll = Input.GetAxis("Mouse ScrollWheel");
                transform.position = Vector3.SmoothDamp(transform.position, new Vector3(transform.position.x + (-scroll*10000), transform.position.y, transform.position.z),ref velocity, smoothTime*2);
            }
        }

        if (Input.touchCount == 2) {
            Touch touchZero = Input.GetTouch (0);
            Touch touchOne = Input.GetTouch (1);
            
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
            
            float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float currentMagnitude = (touchZero.position - touchOne.position).magnitude;
            
            // Example: fingers 100 px apart last frame and 120 px now give -20, so the camera
            // moves +20 × zoomSpeed × deltaTime / 3 along local z; pinching in moves it back.
            float difference = prevMagnitude - currentMagnitude;
            
            transform.Translate (0, 0, -difference * zoomSpeed * Time.deltaTime / 3);
        }

        if (transform.localPosition.x >= xMaxZoom)
        {
        Debug.Log("ererer");
            // Set 0.001 inside the bound rather than on it, so this clamp does not fire again next
            // frame and the scroll test above still passes.
            transform.localPosition = new Vector3(xMaxZoom-0.001f, transform.localPosition.y, transform.localPosition.z);
        }
        if (transform.localPosition.x <= xMinZoom)
        {
            transform.localPosition = new Vector3(xMinZoom +0.001f, transform.localPosition.y, transform.localPosition.z);
        }

        
    }
    void FixedUpdate()
    {
        if (DATA.instance.isLaunch)
        {
            // Keeps the camera's own x as zoom depth and eases only y and z toward the ship; a
            // smoothTime of 0 makes it follow almost at once. Requires GenerationVaisseau to have
            // a live ship while launched.
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(transform.position.x, GenerationVaisseau.instance.vaisseauGenerate.transform.position.y, GenerationVaisseau.instance.vaisseauGenerate.transform.position.z), ref velocity, 0);
        }

    }
}
