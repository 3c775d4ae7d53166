/*
 * Drops this object straight down at a constant speed and, once a downward raycast finds a
 * Concrete-tagged collider less than 1.5 units below, replaces it with an instance of the realSwat
 * prefab.
 */
using UnityEngine;

public class AIFromTop : MonoBehaviour
{
    public GameObject realSwat;
    private Animator animator;
    private bool isSpawned;
    public float speed;
    Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Overwrites velocity every frame, so gravity never adds extra vertical speed.
        rb.velocity = new Vector3(0f, -speed, 0f);
        RaycastHit hit;
        // The ray reaches only 20 units, so farther ground is not checked.
        if(Physics.Raycast(transform.position, -Vector3.up, out hit, 20f))
        {
            Debug.DrawRay(transform.position, -Vector3.up * hit.distance);
            if(hit.collider.gameObject.CompareTag("Concrete") && hit.distance < 1.5f && !isSpawned)
            {
                DoSpawnRealSwats();
            }
        }
    }

    void DoSpawnRealSwats()
    {
        isSpawned = true;
       Instantiate(realSwat, transform.position, transform.rotation);
       Destroy(gameObject);
    }
}
