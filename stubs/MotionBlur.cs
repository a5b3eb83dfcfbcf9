// Stand-in for the camera's motion blur effect: only enabled is kept.
public class MotionBlur : UnityEngine.MonoBehaviour
{
}
