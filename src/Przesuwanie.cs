using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Placeholder component; every method is empty.
/// </summary>
public class Przesuwanie : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTouchDown()
    {
    }
}
