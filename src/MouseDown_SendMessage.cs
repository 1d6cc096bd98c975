/*
 * On a click on this collider, sends _message to the target object.
 */
using UnityEngine;

public class MouseDown_SendMessage : MonoBehaviour
{
    public GameObject _sendMessageTarget;
    public string _message;

    private void OnMouseDown()
    {
        _sendMessageTarget.SendMessage(_message);
    }
}
