/*
 * Rotates the object with a one-finger drag. Moves whose current touch point falls inside one of
 * the two bottom-corner boxes that OnGUI draws as 1 and 2 are ignored.
 */
using UnityEngine;

public class rotateobject : MonoBehaviour
{
    float x;
    float y;
    float speed;
    Rect myRect;
    Rect myRect1;
    Event e;
    Event e1;
    Vector3 fp;   //First touch position
    Vector3 lp;   //Last touch position
    int Touch_E = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        e = Event.current;
        e1 = Event.current;
        // Each box is the screen width divided by 3.2 and half the screen height. On a 1920 by
        // 1080 screen they cover x 0 to 600 and 1320 to 1920, y 540 to 1080, in GUI coordinates.
        float width = Screen.width / 3.2f;
        float height = Screen.height / 2;
        myRect = new Rect(0, Screen.height - height, width, height);
        myRect1 = new Rect(Screen.width - width, Screen.height - height, width, height);
        float rotationSpeed = 10;
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            // Event.current is null outside OnGUI, so the touch is turned into GUI space here.
            Vector2 touchPos = new Vector2(Input.GetTouch(0).position.x, Screen.height - Input.GetTouch(0).position.y);
            if (!myRect.Contains(touchPos) && !myRect1.Contains(touchPos))
            {
                Vector2 deltaPos = Input.GetTouch(0).deltaPosition;
                // Horizontal finger movement turns the object about y, and vertical movement turns
                // it about x with the sign reversed, each at 10 degrees per pixel per second.
                transform.Rotate(-deltaPos.y * rotationSpeed * Time.deltaTime, deltaPos.x * rotationSpeed * Time.deltaTime, 0);
            }
        }
        }
       

    }

    void OnGUI()
    {
        float width = Screen.width / 3.2f;
        float height = Screen.height / 2;
        GUI.Box(new Rect(0, Screen.height - height, width, height), "1");
        GUI.Box(new Rect(Screen.width - width, Screen.height - height, width, height), "2");
    }

}
