/*
 * Moves an enemy left by speed each physics step and destroys it once its x drops below -20.
 */
using UnityEngine;



public class EnemyController : MonoBehaviour
{
    public float speed = 0.1f;

    private void FixedUpdate ()
    {
        transform.Translate(transform.right * -speed);

        if (transform.position.x < -20f)
        {
            Destroy(gameObject);
        }
    }
}
