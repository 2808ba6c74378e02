/*
 * Builds a MessagePopup wired by field name to seven buttons, a canvas and a text, then drives it
 * through the MessageData asset loaded from Resources. messageAction shows yes/no or a single
 * confirm button and reports the answer with its MessageType to the yesAction, noAction or
 * confirmAction handlers. messageActionResponse shows the Action buttons plus a close button and
 * runs its submit or cancel callback instead. Answering hides the canvas, except when an answer
 * handler opens a new message during that press.
 */
using System.Collections.Generic;
using System.Linq;
using CoreScript.Hud;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace CoreScript.Tests
{
    public class MessagePopupTests : SceneTest
    {
        /// <summary>
        /// The names serve both as dictionary keys for the test buttons and as the MessagePopup
        /// field names they are assigned to.
        /// </summary>
        private static readonly string[] ButtonNames =
        {
            "yesButton", "noButton", "confirmButton", "yesButtonAction", "noButtonAction", "confirmButtonAction", "closeButtonAction"
        };

        private readonly Dictionary<string, Button> buttons;
        private readonly Canvas canvas;
        private readonly Text text;
        private readonly MessageData messageData;

        public MessagePopupTests()
        {
            buttons = ButtonNames.ToDictionary(name => name, name => Add<Button>(name));
            canvas = Add<Canvas>("Canvas");
            text = Add<Text>("Text");
            messageData = Resources.Load<MessageData>("Manager/MessageData");
            // Hidden at first so every shown state in the tests comes from a request.
            canvas.gameObject.SetActive(false);
            // Field-name and value pairs: the seven buttons, then the canvas and the message text.
            Add<MessagePopup>("MessagePopup", ButtonNames.Select(name => (name, (object) buttons[name]))
                .Append(("canvas", canvas)).Append(("messageText", text)).ToArray());
        }

        /// <summary>
        /// Checks the canvas is shown with the given text and that each button is active exactly
        /// when listed in shown; the button name is the failure message.
        /// </summary>
        private void AssertShown(string text, params string[] shown)
        {
            Assert.True(canvas.gameObject.activeSelf);
            Assert.Equal(text, this.text.text);
            foreach (var name in ButtonNames)
                Assert.True(shown.Contains(name) == buttons[name].gameObject.activeSelf, name);
        }

        [Fact]
        public void MessageRequestsShowTheirButtonsAndEachAnswerCarriesTheType()
        {
            var answers = new List<string>();
            messageData.yesAction += type => answers.Add($"yes {type}");
            messageData.noAction += type => answers.Add($"no {type}");
            messageData.confirmAction += type => answers.Add($"confirm {type}");

            // The plain request that follows replaces this response request, so only yes and no
            // show and neither submit nor cancel runs.
            messageData.messageActionResponse(false, "Buy?", () => answers.Add("submit"), () => answers.Add("cancel"));
            messageData.messageAction(false, "Leave?", MessageType.Exit);
            AssertShown("Leave?", "yesButton", "noButton");
            Host.Press(buttons["yesButton"]);
            Assert.False(canvas.gameObject.activeSelf);

            messageData.messageAction(false, "Leave?", MessageType.Exit);
            Host.Press(buttons["noButton"]);
            // A confirm request shows the confirm button alone.
            messageData.messageAction(true, "Saved", MessageType.None);
            AssertShown("Saved", "confirmButton");
            Host.Press(buttons["confirmButton"]);

            Assert.False(canvas.gameObject.activeSelf);
            Assert.Equal(new[] { "yes Exit", "no Exit", "confirm None" }, answers);
        }

        [Fact]
        public void ResponseRequestsRunSubmitOnYesAndConfirmAndCancelOnNoAndClose()
        {
            var runs = new List<string>();
            // confirm picks the single confirm button over yes/no; withCancel false passes a null
            // cancel callback.
            void Ask(bool confirm, bool withCancel) =>
                messageData.messageActionResponse(confirm, "Buy?", () => runs.Add("submit"), withCancel ? () => runs.Add("cancel") : null);

            Ask(false, true);
            AssertShown("Buy?", "yesButtonAction", "noButtonAction", "closeButtonAction");
            Host.Press(buttons["yesButtonAction"]);
            Ask(false, true);
            Host.Press(buttons["noButtonAction"]);
            Ask(true, true);
            AssertShown("Buy?", "confirmButtonAction", "closeButtonAction");
            Host.Press(buttons["closeButtonAction"]);
            Ask(true, true);
            Host.Press(buttons["confirmButtonAction"]);
            // With no cancel callback, No still closes the popup but records nothing, so five
            // presses give four runs: yes and confirm submit, no and close cancel.
            Ask(false, false);
            Host.Press(buttons["noButtonAction"]);

            Assert.False(canvas.gameObject.activeSelf);
            Assert.Equal(new[] { "submit", "cancel", "cancel", "submit" }, runs);
        }

        [Fact]
        public void APopupOpenedByAnAnswerStaysShown()
        {
            // Every answer reopens a popup reading Next, so the press that ran the handler must
            // not hide the popup the handler just opened.
            UnityAction reopen = () => messageData.messageAction(true, "Next", MessageType.None);
            messageData.yesAction += type => reopen();
            messageData.noAction += type => reopen();
            messageData.confirmAction += type => reopen();
            UnityAction yesNo = () => messageData.messageAction(false, "?", MessageType.Exit);
            UnityAction response = () => messageData.messageActionResponse(false, "?", reopen, reopen);
            // Each pair is a request and the button that answers it, covering all seven buttons.
            var requests = new (string button, UnityAction ask)[]
            {
                ("yesButton", yesNo), ("noButton", yesNo), ("confirmButton", () => messageData.messageAction(true, "?", MessageType.Exit)),
                ("yesButtonAction", response), ("noButtonAction", response), ("closeButtonAction", response),
                ("confirmButtonAction", () => messageData.messageActionResponse(true, "?", reopen, reopen))
            };

            foreach (var (button, ask) in requests)
            {
                ask();
                Host.Press(buttons[button]);
                Assert.True(canvas.gameObject.activeSelf, button);
                Assert.Equal("Next", text.text);
            }
        }
    }
}
