using UnityEngine;

public class change_Material : MonoBehaviour
{
    public Material[] ref_matType;
    void Start()
    {
        // The int Random.Range excludes the upper bound, so every material can be picked. An empty
        // array throws.
        GetComponent<SkinnedMeshRenderer>().material = ref_matType[Random.Range(0,ref_matType.Length)];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
