using UnityEngine;
using UnityEngine.UI;

public class MissileScript : MonoBehaviour
{
    public GameObject[] missileShooter;
    public GameObject missile;
    public float Force = 1000;
    private GameObject missileInstance;
    private bool isPressed;
    public GameObject CameraObject;
    public AudioSource boostSound;
    /// <summary>
    /// Static, so every instance shares one meter state; it starts false, so the meter must refill
    /// to 1 before the first boost works.
    /// </summary>
    private static bool isFilled = false;
    public Button bost_btn;
    public GameObject PLAYER;
    public GameObject PLAYER2;
    public GameObject PLAYER3;
    public Slider slider_bar;

    void Start()
    {
    }
    void Update()
    {
        if(isPressed == true && isFilled == true)
        {
            // Below 0.05 the boost ends and the button stays disabled until the meter refills.
            if(slider_bar.value < 0.05f)
            {
                isFilled = false;
                isPressed = false;
                bost_btn.GetComponent<Button>().interactable = false;
                return;
            }
            else
            {
                // Force and drain are applied once per launch point each frame, so three launch
                // points drain 0.06 and push 15000 per frame.
                for (int i = 0; i < missileShooter.Length; i++)
                {
                    GameObject playerMovement = GameObject.FindGameObjectWithTag("Player");
                    playerMovement.GetComponent<Rigidbody>().AddForce(missileShooter[i].transform.forward * 5000.0f);
                    slider_bar.value -= 0.02f;

                }
            }
        }
        
     /* if refilling is complete then isfilled is true else i increment the bar by 0.005 and when its 1 it becomes true and is interactable true */
        if(isFilled == false)
        {
            slider_bar.value += 0.005f;
            // Needs the slider to reach exactly 1, which relies on it clamping at a maximum of 1.
            if(slider_bar.value == 1)
            {
                isFilled = true;
                bost_btn.GetComponent<Button>().interactable = true;
            }
        }
        
    }
    /*when the player touches on speed boost button it sets isPressed to true, then if isFilled is true it plays the boost sound and enables the camera's motion blur effect*/

    public void boost()
    {
        isPressed = true;

        if (isFilled == true)
            {
                boostSound.Play();
                CameraObject.GetComponent<MotionBlur>().enabled = true;
           }

    }

    /*when the player releases the speed boost button it sets isPressed to false, disables the camera's motion blur effect and stops the boost sound*/
    public void pointerUPP()
    {
        isPressed = false;
        CameraObject.GetComponent<MotionBlur>().enabled = false;
        boostSound.Stop();
    }

    //*** If missile button is pressed then it start shooting bullets or missiles ************
    public void MissileThrow()
    {
        for (int i = 0; i < missileShooter.Length; i++)
        {

            // Missiles take the rotation of PLAYER, while their push follows each launch point's
            // forward direction.
            missileInstance = (GameObject)Instantiate(missile, missileShooter[i].transform.position, Quaternion.Euler(PLAYER.transform.rotation.eulerAngles.x, PLAYER.transform.rotation.eulerAngles.y, PLAYER.transform.rotation.eulerAngles.z));
            missileInstance.GetComponent<Rigidbody>().AddForce(missileShooter[i].transform.forward * Force);

        }

    }
}
