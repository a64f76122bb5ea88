/*
 * Turns player input into flight for this object's Rigidbody and sends pause, reset and exit
 * requests to the GUIManager on the Main Camera. Each Update fills h from the keyboard on desktop,
 * or from touches outside the screen's button zones on Android and iPhone. It then pushes the body
 * forward, lifts it while h is at least 1, and lifts it automatically until pulsado latches on the
 * first press. The x position picks the READY! or GO! message.
 */
using UnityEngine;

public class Volar : MonoBehaviour
{
    GUIManager myGUI;
    
	public float fuerza = 1f;
	public float h=0.0f;
    private Vector3 direction ;
    private Vector3 moveDirection;

    private bool pulsado = false;


    void Start()
    {
        // Needs a GameObject named Main Camera that carries a GUIManager, because every later
        // pause, reset, exit and message call goes through myGUI.
        myGUI = GameObject.Find("Main Camera").GetComponent<GUIManager>();


        if ((Application.platform != RuntimePlatform.Android) && (Application.platform != RuntimePlatform.IPhonePlayer))
        {
            fuerza = 2f;
        }
        else
        {
            fuerza = 2f;
        }
    }
    
    void Update()
    {
        h = 0.0f;
        if ((Application.platform != RuntimePlatform.Android) && (Application.platform != RuntimePlatform.IPhonePlayer))
        {
           // GetAxisRaw gives -1, 0 or 1 with no smoothing, so only a full up press reaches the h
           // >= 1 thrust check.
           h = Input.GetAxisRaw("Vertical");

            if (Input.GetButtonDown("Pausa"))
            {
                if (!myGUI.pause)
                {
                    myGUI.pause_game();

                }
                else
                {
                    myGUI.unpause_game();
                }
            }

            if (Input.GetButtonDown("Reset"))
            {
                if (myGUI.pause == false)
                {

                    myGUI.pregunta_reset();
                }
            }

            if (Input.GetButtonDown("Exit"))
            {
                if (myGUI.pause == false)
                {

                    myGUI.pregunta_exit();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {


                // While the game is paused and no reset or exit question is open, any new touch
                // resumes the game instead of flying.
                if ((myGUI.pause) && (myGUI.reset == false) && (myGUI.exit == false))
                {
                    for (int i = 0; i < Input.touchCount; i++)
                    {
                        if (Input.GetTouch(i).phase == TouchPhase.Began) myGUI.unpause_game();



                    }
                }
                else
                {
                    for (int i = 0; i < Input.touchCount; i++)
                    {
                        // On an 800x480 screen this zone is x < 100 and y > 240, the upper left
                        // corner.
                        if (Input.GetTouch(i).position.x < Screen.width / 8)
                        {

                            if (Input.GetTouch(i).position.y > Screen.height / 2)
                            {

                                if (!myGUI.pause)
                                {
                                    if (Input.GetTouch(i).phase == TouchPhase.Began) myGUI.pause_game();
                                }


                                // continue skips the h = 1 at the end, so a touch held on a zone
                                // never gives thrust, even after its Began frame.
                                continue;

                            }


                        }


                        if (Input.GetTouch(i).position.x > Screen.width - Screen.width / 8)
                        {

                            if (Input.GetTouch(i).position.y > Screen.height / 2)
                            {

                                if (!myGUI.pause)
                                {

                                    if (Input.GetTouch(i).phase == TouchPhase.Began) myGUI.pregunta_exit();
                                }



                                continue;

                            }


                        }


                        // On an 800-wide screen Screen.width / 3 is the integer 266, so this reset
                        // zone runs from x 350 to x 534, in the lower half only.
                        if (Input.GetTouch(i).position.x > Screen.width / 2 - 50)
                        {

                            if (Input.GetTouch(i).position.x < Screen.width - Screen.width / 3)
                            {

                                if (Input.GetTouch(i).position.y < Screen.height / 2)
                                {

                                    if (!myGUI.pause)
                                    {
                                        if (Input.GetTouch(i).phase == TouchPhase.Began) myGUI.pregunta_reset();
                                    }

                                    continue;

                                }

                            }
                        }



                        h = 1.0f;

                    }

                }
            }
        }
        // pulsado is never cleared here, so the automatic lift below stops for good after the
        // first press.
        if (h > 0) pulsado = true;



        if (GetComponent<Rigidbody>().position.x < -40.0f)
        {
            
            myGUI.ver_mensaje("READY!", 1.0f);
            myGUI.posicion_mensaje = 0.2f;

        }
        // Between x -40 and x -35 neither message is requested, and inside each range ver_mensaje
        // is called again every frame.
        if (GetComponent<Rigidbody>().position.x > -35.0f)
        {
            if (GetComponent<Rigidbody>().position.x < -15.0f)
            {
                
                myGUI.ver_mensaje("GO!", 1.0f);
                myGUI.posicion_mensaje = 0.2f;
            }

        }
        // Before the first press, a small 0.6 impulse lifts the body whenever it is below y 10,
        // rising slower than 5, and left of x -10.
        if (pulsado == false)
        {
            if (GetComponent<Rigidbody>().position.x < -10.0f)
            {
                
                if (GetComponent<Rigidbody>().velocity.y < 5f)
                {
                        if (GetComponent<Rigidbody>().position.y < 10f)
                        {
                            GetComponent<Rigidbody>().AddForce(new Vector3(0.0f, 0.6f, 0.0f), ForceMode.Impulse);

                        }



                }


            }





        }

        // Adds 1 unit of speed per frame while x speed is under 7, so speed can end just under 8:
        // 6.5 becomes 7.5.
        if (GetComponent<Rigidbody>().velocity.x < 7f)
        {
            GetComponent<Rigidbody>().AddForce(new Vector3(1.0f, 0.0f, 0.0f), ForceMode.VelocityChange);
        }

        if (h >= 1)
        {


            if (GetComponent<Rigidbody>().velocity.y < 5f)
            {
                if (GetComponent<Rigidbody>().position.y < 25f)
                {

                    GetComponent<Rigidbody>().AddForce(new Vector3(0.0f, fuerza, 0.0f), ForceMode.Impulse);
                }

            }



        }
        // Keeps the x and y that physics produced but fixes z at -200, so the body stays in one
        // plane.
        GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, -200));
    }
   
    
}
