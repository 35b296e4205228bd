/*
 * Scrolls a background object left by speed each physics step, and destroys it once its x drops
 * below screenOver.
 */
using UnityEngine;

public class BGController : MonoBehaviour
{
    public float screenOver = -21f;

    public float speed = 0.1f;

    private void FixedUpdate ()
    {
        transform.Translate(transform.right * -speed);

        if (transform.position.x < screenOver)
        {
            Destroy(gameObject);
        }
    }
}
