// Stand-in for the Unity UI: a button's flag, a slider's value within 0..1.
namespace UnityEngine.UI;

public class Button : MonoBehaviour
{
    public bool interactable = true;
}

public class Slider : MonoBehaviour
{
    float held;
    public float value { get => held; set => held = Mathf.Clamp(value, 0, 1); }
}
