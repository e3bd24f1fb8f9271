/*
 * While the public isEnemy_Near_to_Player flag is true, each frame steers this object's
 * NavMeshAgent to Enemy_Destination's current position; Start clears the flag.
 */
using UnityEngine;

public class Animal_Enemy_Handler : MonoBehaviour {

    [HideInInspector]
    public bool isEnemy_Near_to_Player;
    public GameObject Enemy_Destination;
    void Start () {
        isEnemy_Near_to_Player = false;
    }

    // Update is called once per frame
    void Update () {
      
        if (isEnemy_Near_to_Player){
            this.gameObject.GetComponent<NavMeshAgent>().destination = Enemy_Destination.transform.position;
        }
    }
}
