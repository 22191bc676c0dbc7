/*
 * An empty Unity component: its Start and Update do nothing.
 */
using UnityEngine;

public class Blockchain : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
