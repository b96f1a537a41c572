using UnityEngine;

public class SortingScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Order -1 on the "Player" layer draws these particles behind renderers there with order 0
        // or higher.
        particleSystem.renderer.sortingLayerName = "Player";
        particleSystem.renderer.sortingOrder = -1;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
