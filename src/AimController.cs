/*
 * Each frame, after other updates, turns this object toward the nearest object tagged "aim1",
 * snapping straight at it. If no "aim1" object exists, it instead eases its heading toward the
 * nearest "aim"-tagged object.
 */
using UnityEngine;

public class AimController : MonoBehaviour
{
    public GameObject CubeArrow;

    private void cubeoff()
    {
        CubeArrow.SetActive(false);
    }

    private void LateUpdate()
    {
        if (GameObject.FindWithTag("aim1") != null)
        {
            GameObject[] targets = GameObject.FindGameObjectsWithTag("aim1");
            float distance = Mathf.Infinity;
            Vector3 position = transform.position;
            foreach (GameObject go in targets)
            {
                Vector3 diff = go.transform.position - position;
                // Squared distance gives the same ordering as true distance without a square root.
                float curDistance = diff.sqrMagnitude;
                if (curDistance < distance)
                {
                    distance = curDistance;
                    // Runs for every closer candidate, but distance only shrinks, so the last call
                    // faces the nearest one.
                    transform.LookAt(go.transform);
                }
            }

        }else if (GameObject.FindWithTag("aim") != null)
        {
            GameObject[] targets = GameObject.FindGameObjectsWithTag("aim");
            GameObject closest = null;
            float distance = Mathf.Infinity;
            Vector3 position = transform.position;
            foreach (GameObject go in targets)
            {
                Vector3 diff = go.transform.position - position;
                float curDistance = diff.sqrMagnitude;
                if (curDistance < distance)
                {
                    closest = go;
                    distance = curDistance;
                }
            }
            var targetPoint = closest.transform.position - transform.position;
            // Flattening the offset limits rotation to turning around the vertical axis.
            targetPoint.y = 0;
            
            var targetRotation = Quaternion.LookRotation(targetPoint);

            // At 60 fps the fraction is about 0.083, so each frame covers that share of the
            // remaining angle instead of snapping.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 5f);
            

        }
          
          
    }
}
