/*
 * Shared channel between message senders and MessagePopup. messageAction opens a popup whose
 * answer comes back through yesAction, noAction or confirmAction with the message type.
 * messageActionResponse carries its own submit and cancel callbacks instead.
 */
using UnityEngine;
using UnityEngine.Events;

namespace CoreScript.Hud
{
    [CreateAssetMenu(fileName = "MessageData", menuName = "Data/MessageData")]
    public class MessageData    :   ScriptableObject
    {
        public delegate void Message(bool isConfirmMessage, string messageText, MessageType type);

        public Message messageAction;
        public UnityAction<bool, string, UnityAction, UnityAction> messageActionResponse;

        public UnityAction<MessageType> yesAction;
        public UnityAction<MessageType> noAction;
        public UnityAction<MessageType> confirmAction;
    }
}
