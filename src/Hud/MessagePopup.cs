/*
 * Displays one modal message at a time and routes the player's answer back. Awake loads the shared
 * MessageData asset and subscribes to both of its open events. GetMessage shows a confirm button
 * or yes/no buttons, and their clicks raise the asset's answer events with the stored message
 * type. MessageActionResponse shows a parallel set of buttons plus a close button, and their
 * clicks run the callbacks passed in with the message. Every button hides the canvas before doing
 * anything else.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CoreScript.Hud
{
    public class MessagePopup   :   MonoBehaviour
    {
        [SerializeField] private Canvas canvas = null;
        
        [SerializeField] private Button yesButton = null;
        [SerializeField] private Button yesButtonAction = null;
        [SerializeField] private Button noButton = null;
        [SerializeField] private Button noButtonAction = null;
        [SerializeField] private Button confirmButton = null;
        [SerializeField] private Button closeButtonAction = null;
        [SerializeField] private Button confirmButtonAction = null;
        
        [SerializeField] private Text messageText = null;
        [SerializeField] private Animator animator = null;
        private MessageData messageData;
        private const string MessageDataPath = "Manager/MessageData";

        private UnityAction responseToSubmitAction;
        private UnityAction responseToCancelAction;
        
        private MessageType messageType;

        private void Awake()
        {
            messageData = Resources.Load<MessageData>(MessageDataPath);
            
            //Button Actions
            yesButton.onClick.AddListener(Yes);
            noButton.onClick.AddListener(No);
            confirmButton.onClick.AddListener(Confirm);
            yesButtonAction.onClick.AddListener(YesAction);
            noButtonAction.onClick.AddListener(NoAction);
            closeButtonAction.onClick.AddListener(NoAction);
            confirmButtonAction.onClick.AddListener(ConfirmAction);
            
            // From here on, any sender that raises either event on the shared asset opens this
            // popup.
            messageData.messageAction += GetMessage;
            messageData.messageActionResponse += MessageActionResponse;
        }

        private void GetMessage(bool confirmMessage, string text, MessageType message)
        {
            // Stored so that the later Yes, No or Confirm click can tell its listener which
            // message it answers. A new message that arrives before the click replaces it.
            messageType = message;
            
            canvas.gameObject.SetActive(true);
            // The callback-style buttons from MessageActionResponse are hidden, so only this
            // message's set of buttons is visible.
            yesButtonAction.gameObject.SetActive(false);
            noButtonAction.gameObject.SetActive(false);
            confirmButtonAction.gameObject.SetActive(false);
            closeButtonAction.gameObject.SetActive(false);
            
            // A confirm message gets only the single confirm button. Any other message gets yes
            // and no.
            if (confirmMessage)
            {
                messageText.text = text;
                yesButton.gameObject.SetActive(false);
                noButton.gameObject.SetActive(false);
                confirmButton.gameObject.SetActive(true);
            }
            else
            {
                messageText.text = text;
                yesButton.gameObject.SetActive(true);
                noButton.gameObject.SetActive(true);
                confirmButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Takes the answer as callbacks rather than as events. Both branches store the same two
        /// callbacks and differ only in which buttons they show. Callers that go through the
        /// UnityAction field must pass all four arguments, because the default null applies only to
        /// direct calls.
        /// </summary>
        private void MessageActionResponse(bool confirmMessage, string text, UnityAction submitAction, UnityAction cancelAction = null)
        {
            canvas.gameObject.SetActive(true);
            yesButton.gameObject.SetActive(false);
            noButton.gameObject.SetActive(false);
            confirmButton.gameObject.SetActive(false);
            // The close button is wired to NoAction, so closing a popup of either kind runs
            // cancelAction.
            closeButtonAction.gameObject.SetActive(true);
            
            if (confirmMessage)
            {
                messageText.text = text;
                yesButtonAction.gameObject.SetActive(false);
                noButtonAction.gameObject.SetActive(false);
                confirmButtonAction.gameObject.SetActive(true);

                // Kept until the next MessageActionResponse replaces them. The ?. calls below skip
                // a null callback.
                responseToSubmitAction = submitAction;
                responseToCancelAction = cancelAction;
            }
            else
            {
                messageText.text = text;
                yesButtonAction.gameObject.SetActive(true);
                noButtonAction.gameObject.SetActive(true);
                confirmButtonAction.gameObject.SetActive(false);

                responseToSubmitAction = submitAction;
                responseToCancelAction = cancelAction;
            }
        }

        private void Yes()
        {
            // The canvas is hidden before the event is raised, so a popup that a subscriber opens
            // stays shown.
            canvas.gameObject.SetActive(false);
            messageData.yesAction?.Invoke(messageType);
        }

        private void No()
        {
            canvas.gameObject.SetActive(false);
            messageData.noAction?.Invoke(messageType);
        }

        private void Confirm()
        {
            canvas.gameObject.SetActive(false);
            messageData.confirmAction?.Invoke(messageType);
        }

        private void YesAction()
        {
            canvas.gameObject.SetActive(false);
            // Runs the submit callback from the most recent MessageActionResponse, not from the
            // GetMessage popup.
            responseToSubmitAction?.Invoke();
        }

        private void NoAction()
        {
            canvas.gameObject.SetActive(false);
            responseToCancelAction?.Invoke();
        }

        private void ConfirmAction()
        {
            canvas.gameObject.SetActive(false);
            // Confirm runs the same submit callback as Yes, because a confirm-only popup has no
            // separate confirm callback.
            responseToSubmitAction?.Invoke();
        }
    }
}
