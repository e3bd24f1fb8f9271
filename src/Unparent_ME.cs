/*
 * 0.1 s after Start, moves this object to the scene root, keeping its world pose.
 */
using UnityEngine;

public class Unparent_ME : MonoBehaviour
{
    void Start()
    {
        Invoke("unparent_ME", 0.1f);
    }

    void unparent_ME()
    {
        this.gameObject.transform.parent = null;
        this.gameObject.SetActive(true);
    }

    void Update()
    {

    }
}
