/*
 * Captures a keyboard shortcut in a read-only text box and keeps it as three modifier flags plus a
 * key code. Each key down in the box overwrites that state, redraws the text, colours it red or
 * black depending on whether a modifier and a non-modifier key were pressed together, and raises
 * OnKeyShortcutChanged with the built shortcut. SetShortcut loads a stored shortcut without
 * marking editing as started, so CheckValid accepts it. The Clear button resets everything to the
 * empty state, and the colour setters marshal themselves onto the UI thread.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace TeamPlayer4.View
{
    /// <summary>
    /// A Keyboard shortcut user control.
    /// </summary>
    public class KeyShortcutsUControl : UserControl
    {
        /// <summary>
        /// Modifier flags last seen, set either by a key press or by a loaded shortcut; GetShortcut
        /// turns them into a Keys bit mask.
        /// </summary>
        bool m_altPressed;
        bool m_shiftPressed;
        bool m_controlPressed;
        /// <summary>
        /// True when the last key down was not Control, Shift, Alt (Keys.Menu) or Caps Lock; only
        /// key presses set it to true.
        /// </summary>
        bool m_nonModifierPressed;
        /// <summary>
        /// False until the user presses a key in the box; while it is false, CheckComplete reports
        /// the shortcut as complete whatever it holds.
        /// </summary>
        bool m_editingStarted;

        /// <summary>
        /// Key value of the last key down or of the loaded shortcut; 0 together with no modifiers
        /// is the empty state.
        /// </summary>
        int m_lastKeyCode;

        private System.ComponentModel.IContainer components;
        private TextBox textBoxShortcut;
        private Button buttonClear;
   
        /// <summary>
        /// Win32 call that turns a virtual key code and a keyboard state into characters; a return
        /// of 1 means one character was written to lpChar.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int ToAscii(
          int uVirtKey,	//其实就是虚拟键keyvalue
          int uScanCode,	//扫描键
          byte[] lpbKeyState,	//256字节
          byte[] lpChar,	//接受
          int uFlags	//不知道干什么用
          );

        /// <summary>
        /// Raised after every key down in the text box, even while the shortcut is still
        /// incomplete.
        /// </summary>
        public event EventHandler<KeyShortcutsEventArgs> OnKeyShortcutChanged;

        /// <summary>
        /// Returns '\0' whenever ToAscii does not produce exactly one character.
        /// </summary>
        public static char GetAsciiCharacter(int uVirtKey, int uScanCode)
        {
            // The keyboard state is a fresh buffer rather than the live one, so the result does
            // not depend on which keys are actually held.
            byte[] state = new byte[256];
            byte[] ch = new byte[2];
            if (ToAscii(uVirtKey, uScanCode, state, ch, 0) == 1)
            {
                return (char)ch[0];
            }
            return '\0';
        }


        public KeyShortcutsUControl() :
            base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// An empty box is always valid; otherwise the result is Incomplete only if CheckComplete
        /// fails, which first needs editing to have started.
        /// </summary>
        public ValidationErrors CheckValid()
        {
            if (textBoxShortcut.Text != "")
            {
                if (!CheckComplete())
                {
                    return ValidationErrors.Incomplete;
                }
            }
            return ValidationErrors.None;
        }
        public KeyShortcut GetShortcut()
        {
            KeyShortcut result = new KeyShortcut();

            result.Key = m_lastKeyCode;
            // Example: with Control and Shift held this gives Keys.Control | Keys.Shift, and
            // SetShortcut splits the same mask back into flags.
            result.Modifiers =
                (m_altPressed ? ((int)Keys.Alt) : 0) |
                (m_shiftPressed ? ((int)Keys.Shift) : 0) |
                (m_controlPressed ? ((int)Keys.Control) : 0);

            return result;
        }
        /// <summary>
        /// Loads a stored shortcut into the flags and the text; m_nonModifierPressed keeps whatever
        /// value it had.
        /// </summary>
        public void SetShortcut(KeyShortcut shortcut)
        {

            // thread safety ;)
            if (this.InvokeRequired)
            {
                // Invoke blocks until the recursive call has run on the UI thread, where
                // InvokeRequired is false, so the call cannot recurse again.
                this.Invoke(
                    new MethodInvoker(
                        delegate()
                        {
                            SetShortcut(shortcut);
                        }
                        )
                    );
                return;
            }

            // Each flag is set only if its whole Keys bit is present in Modifiers.
            m_altPressed = ((shortcut.Modifiers & ((int)Keys.Alt)) == (int)Keys.Alt);
            m_shiftPressed = ((shortcut.Modifiers & ((int)Keys.Shift)) == (int)Keys.Shift);
            m_controlPressed = ((shortcut.Modifiers & ((int)Keys.Control)) == (int)Keys.Control);
            m_lastKeyCode = shortcut.Key;

            // Marks the loaded value as not user-edited, so CheckComplete and CheckValid accept it
            // as it stands.
            m_editingStarted = false;

            textBoxShortcut.Text = GetVisualRepresentation(
                m_altPressed,
                m_shiftPressed,
                m_controlPressed,
                shortcut.Key);

            // Resets any red error colour left over from earlier editing.
            textBoxShortcut.ForeColor = Color.Black;
        }

        public void SetVisualError()
        {
            // thread safety ;)
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new MethodInvoker(
                        delegate()
                        {
                            SetVisualError();
                        }
                        )
                    );
                return;
            }
            textBoxShortcut.ForeColor = Color.Red;
        }

        public void ClearVisualError()
        {
            // thread safety ;)
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new MethodInvoker(
                        delegate()
                        {
                            ClearVisualError();
                        }
                        )
                    );
                return;
            }
            textBoxShortcut.ForeColor = Color.Black;
        }

        /// <summary>
        /// Builds the display text as modifier prefixes followed by a key name; named keys such as
        /// Enter or PageUp get fixed text.
        /// </summary>
        private string GetVisualRepresentation(bool altPressed, bool shiftPressed, bool controlPressed, int keyValue)
        {
            // No modifiers and key 0 is the cleared state, which is shown as an empty box.
            if (
                !altPressed &&
                !controlPressed &&
                !shiftPressed &&
                (keyValue == 0))
            {
                return "";
            }

            string keyString = "";

            if (keyValue == (int)Keys.Enter)
            {
                keyString = "Enter";
            }
            else if (keyValue == (int)Keys.Space)
            {
                keyString = "Space";
            }
            else if (keyValue == (int)Keys.Escape)
            {
                keyString = "Escape";
            }
            else if (keyValue == (int)Keys.Home)
            {
                keyString = "Home";
            }
            else if (keyValue == (int)Keys.PageUp)
            {
                keyString = "PageUp";
            }
            else if (keyValue == (int)Keys.PageDown)
            {
                keyString = "PageDown";
            }
            else if (keyValue == (int)Keys.End)
            {
                keyString = "End";
            }
            else if (keyValue == (int)Keys.Insert)
            {
                keyString = "Insert";
            }
            else if (keyValue == (int)Keys.Delete)
            {
                keyString = "Delete";
            }
            else if (keyValue == (int)Keys.Back)
            {
                keyString = "BackSpace";
            }
            else if (keyValue == (int)Keys.PrintScreen)
            {
                keyString = "PrtScreen";
            }
            else if (keyValue == (int)Keys.Pause)
            {
                keyString = "Pause";
            }
            else
            {
                // Any key without a fixed name, including a lone modifier key, is turned into text
                // through ToAscii.
                keyString = GetAsciiCharacter(keyValue, 0).ToString();
            }

            // The prefix order is always Alt, Control, Shift regardless of press order; for
            // example, Control and Shift give "Control + Shift + ".
            string prefix =
                ((altPressed) ? "ALT + " : "") +
                ((controlPressed) ? "Control + " : "") +
                ((shiftPressed) ? "Shift + " : "");

            return prefix + keyString;
        }

        private void KeyShortcutsUControl_Load(object sender, EventArgs e)
        {
            ResizeControls();
        }

        /// <summary>
        /// The background switches to the window colour while the box has focus and back to the
        /// control colour on leave.
        /// </summary>
        private void textBoxShortcut_Enter(object sender, EventArgs e)
        {
            textBoxShortcut.BackColor = SystemColors.Window;
        }

        private void textBoxShortcut_Leave(object sender, EventArgs e)
        {
            textBoxShortcut.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Each key down replaces the whole shortcut rather than adding to earlier presses; e.Alt,
        /// e.Shift and e.Control report the modifiers held at this moment.
        /// </summary>
        private void textBoxShortcut_KeyDown(object sender, KeyEventArgs e)
        {
            m_editingStarted = true;

            m_altPressed = e.Alt;
            m_shiftPressed = e.Shift;
            m_controlPressed = e.Control;
            // A lone modifier press stores that modifier's own key value here, for example the
            // ControlKey value when only Control is pressed.
            m_lastKeyCode = e.KeyValue;
            // Caps Lock counts as a modifier here, so pressing it alone leaves the shortcut
            // incomplete.
            m_nonModifierPressed =
                !(
                (e.KeyCode == Keys.ControlKey) ||
                (e.KeyCode == Keys.ShiftKey) ||
                (e.KeyCode == Keys.Menu) ||
                (e.KeyCode == Keys.Capital)
                );

            textBoxShortcut.Text = GetVisualRepresentation(
                e.Alt,
                e.Shift,
                e.Control,
                e.KeyValue);

            // Example: holding Control shows red after its first key down, which is only a
            // modifier, and black once S is pressed with it.
            if (CheckComplete())
            {
                ClearVisualError();
            }
            else
            {
                SetVisualError();
            }

            // The null check skips raising the event when no handler is attached.
            if (OnKeyShortcutChanged != null)
            {
                OnKeyShortcutChanged(this, new KeyShortcutsEventArgs(GetShortcut()));
            }
        }

        /// <summary>
        /// Returns the control to the state GetVisualRepresentation renders as ""; this neither
        /// raises OnKeyShortcutChanged nor changes the text colour.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            m_lastKeyCode = 0;
            m_editingStarted = false;
            m_altPressed = false;
            m_shiftPressed = false;
            m_controlPressed = false;
            m_nonModifierPressed = false;
            textBoxShortcut.Text = "";
        }

        /// <summary>
        /// Complete means either editing has not started, or a non-modifier key was pressed
        /// together with at least one modifier; a plain letter with no modifier is incomplete.
        /// </summary>
        private bool CheckComplete()
        {
            if (!m_editingStarted)
            {
                // no editing happened, still true (as in considered ok)
                return true;
            }
            if (m_nonModifierPressed)
            {
                if (m_altPressed || m_controlPressed || m_shiftPressed)
                {
                    return true;
                }
            }
            return false;
        }

        private void textBoxShortcut_Resize(object sender, EventArgs e)
        {
            ResizeControls();
        }
        /// <summary>
        /// Pins the box to the top left and sizes it to end 3 pixels before the Clear button, which
        /// is docked right; this runs on load and whenever the box resizes.
        /// </summary>
        private void ResizeControls()
        {
            textBoxShortcut.Location = new System.Drawing.Point(0, 1);
            textBoxShortcut.Width = (buttonClear.Location.X - 3);
        }

        /// <summary>
        /// Disposes the designer container, then lets the base class dispose the control and its
        /// children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ReadOnly lets the box receive KeyDown without typed characters entering the text. The
        /// starting ForeColor equals the background, so text stays invisible until a setter paints
        /// it black or red.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxShortcut = new TextBox();
            this.buttonClear = new Button();
            this.SuspendLayout();
            // 
            // textBoxShortcut
            // 
            this.textBoxShortcut.BackColor = SystemColors.Control;
            this.textBoxShortcut.ForeColor = SystemColors.Control;
            this.textBoxShortcut.Location = new System.Drawing.Point(0, 1);
            this.textBoxShortcut.Name = "textBoxShortcut";
            this.textBoxShortcut.ReadOnly = true;
            this.textBoxShortcut.Size = new System.Drawing.Size(148, 20);
            this.textBoxShortcut.TabIndex = 1;
            this.textBoxShortcut.Enter += new EventHandler(this.textBoxShortcut_Enter);
            this.textBoxShortcut.KeyDown += new KeyEventHandler(this.textBoxShortcut_KeyDown);
            this.textBoxShortcut.Leave += new EventHandler(this.textBoxShortcut_Leave);
            this.textBoxShortcut.Resize += new EventHandler(this.textBoxShortcut_Resize);
            // 
            // buttonClear
            // 
            this.buttonClear.Dock = DockStyle.Right;
            this.buttonClear.Location = new System.Drawing.Point(154, 0);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(41, 22);
            this.buttonClear.TabIndex = 2;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            // 
            // KeyShortcutsUControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxShortcut);
            this.Name = "KeyShortcutsUControl";
            this.Size = new System.Drawing.Size(195, 22);
            this.Load += new EventHandler(this.KeyShortcutsUControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
