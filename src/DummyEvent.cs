/*
 * Both handlers are empty, so this component reacts to nothing.
 */
using UnityEngine;

public class DummyEvent : MonoBehaviour
{
    void Start()
    {

    }

    void OnClick()
    {

    }
}
