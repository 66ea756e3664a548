/*
 * A Unity component whose Start and Update callbacks take no action.
 */
using UnityEngine;

public class PlayerBomb : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
