/*
 * Drives three of the program's Windows Forms controls as a user would and checks what they
 * report. The GetInfoFromUser test goes through Ask, where a timer acts on the open dialog one
 * step per tick while Modal.Answer makes the modal call; the strings it returns are the message
 * box texts the test expects, and they collect in one list across calls. The ScoreControl test
 * presses past both bounds, and the BitmapButton test moves focus with arrow keys on a shown form,
 * then checks that an arrow key with no tab index to reach still returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace ZalleTia.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Runs Ask while a timer plays the user: each step acts on the open dialog in turn.
        /// </summary>
        private static bool Ask(ref string value, List<string> boxes, params Action<GetInfoFromUser>[] steps)
        {
            GetInfoFromUser dialog = new GetInfoFromUser();
            int step = 0;
            Timer user = new Timer();
            user.Interval = 150;
            user.Tick += delegate
            {
                // While a message box is open the tick does nothing, so no step acts on the dialog
                // behind it; this return leaves only the tick handler.
                foreach (Form form in Application.OpenForms) if (form.GetType().Name == "MessageBoxForm") return;
                // Steps run one per tick, in order, and only while the dialog is visible; steps
                // still left when Ask returns never run.
                if (dialog.Visible && step < steps.Length) steps[step++](dialog);
            };
            user.Start();
            bool result = false;
            // A ref parameter can't be used inside a lambda, so the value goes through this local
            // and is copied back after the call.
            string asked = value;
            boxes.AddRange(Modal.Answer(() => result = dialog.Ask(ref asked, "Username", "Name:", "help", "Back", "Next")));
            value = asked;
            user.Stop();
            dialog.Dispose();
            return result;
        }

        private static Action<GetInfoFromUser> Type(string text)
        {
            return dialog => Ui.Field<TextBox>(dialog, "textBox1").Text = text;
        }

        private static readonly Action<GetInfoFromUser> Next = dialog => Ui.Field<MenuItem>(dialog, "nextMenuItem").PerformClick();
        private static readonly Action<GetInfoFromUser> Back = dialog => Ui.Field<MenuItem>(dialog, "backMenuItem").PerformClick();

        [Fact]
        public void GetInfoFromUserAnswersWithTheTypedValueOrKeepsTheCallers()
        {
            // boxes is shared by all three calls, so the single text expected at the end also
            // shows that the first two calls raised no message box.
            List<string> boxes = new List<string>();
            string value = "old";
            Assert.True(Ask(ref value, boxes, Type("typed"), Next));
            Assert.Equal("typed", value);

            value = "old";
            Assert.False(Ask(ref value, boxes, Type("typed"), Back));
            Assert.Equal("old", value);

            // Next with an empty field raises the missing value box instead of closing the dialog;
            // Back then ends it with false, and value is still "old" from the call before.
            Assert.False(Ask(ref value, boxes, Type(""), Next, Back));
            Assert.Equal(new[] { "Missing value: Enter a value for 'username'." }, boxes);
        }

        [Fact]
        public void ScoreControlStopsAtItsBoundsAndTellsItsListeners()
        {
            ScoreControl.ScoreControl score = new ScoreControl.ScoreControl();
            score.Minimum = 0;
            score.Maximum = 2;
            score.Label = "Score";
            score.Value = 1;
            score.extraInformation = "(5)";
            int told = 0;
            score.ValueChangedEvent += sender => told++;
            BitmapButton.BitmapButton increase = Ui.Field<BitmapButton.BitmapButton>(score, "increaseBitmapButton");
            BitmapButton.BitmapButton decrease = Ui.Field<BitmapButton.BitmapButton>(score, "decreaseBitmapButton");

            // From 1 with bounds 0..2, the two increases give 2 and then stay at 2, and the three
            // decreases give 1, 0 and then stay at 0.
            Ui.Press(increase);
            Ui.Press(increase);
            Assert.Equal(2, score.Value);
            Ui.Press(decrease);
            Ui.Press(decrease);
            Ui.Press(decrease);
            Assert.Equal(0, score.Value);
            // Only the three real changes (1 to 2, 2 to 1, 1 to 0) raise ValueChangedEvent;
            // presses at a bound don't.
            Assert.Equal(3, told);
            // The caption joins Label, the value and extraInformation as "Score: 0 (5)".
            Assert.Equal("Score: 0 (5)", Ui.Caption(score));
        }

        [Fact]
        public void BitmapButtonArrowsMoveFocusAndWrapAndEnterPresses()
        {
            using (Form form = new Form())
            {
                BitmapButton.BitmapButton[] buttons = new BitmapButton.BitmapButton[3];
                for (int i = 0; i < buttons.Length; i++)
                {
                    buttons[i] = new BitmapButton.BitmapButton();
                    buttons[i].TabIndex = i;
                    form.Controls.Add(buttons[i]);
                }
                form.Show();
                // DoEvents lets the form finish showing first, because Focus gives no focus to a
                // control that is not yet visible.
                Application.DoEvents();
                buttons[0].Focus();

                // Right and Down move to the next tab index and Up to the previous, and both ends
                // wrap: Down from 2 gives 0, Up from 0 gives 2.
                Ui.Key(buttons[0], Keys.Right);
                Assert.True(buttons[1].Focused);
                Ui.Key(buttons[1], Keys.Down);
                Assert.True(buttons[2].Focused);
                Ui.Key(buttons[2], Keys.Down);
                Assert.True(buttons[0].Focused);
                Ui.Key(buttons[0], Keys.Up);
                Assert.True(buttons[2].Focused);

                int pressed = 0;
                buttons[2].MouseDown += (sender, e) => pressed++;
                // Return on the focused button raises its MouseDown once.
                Ui.Key(buttons[2], Keys.Return);
                Assert.Equal(1, pressed);

                // No tab index within 0..3 among the three: the arrow returns and the focus stays.
                for (int i = 0; i < buttons.Length; i++) buttons[i].TabIndex = buttons.Length + 1 + i;
                // The key is sent on a background thread, so a handler that never returns fails
                // the Join after five seconds instead of hanging the run.
                System.Threading.Thread arrow = new System.Threading.Thread(() =>
                {
                    try { Ui.Key(buttons[2], Keys.Down); } catch (Exception) { } // a loop left running ends with the form
                }) { IsBackground = true };
                arrow.Start();
                Assert.True(arrow.Join(5000), "the arrow key never returned");
                Assert.True(buttons[2].Focused);
            }
        }
    }
}
