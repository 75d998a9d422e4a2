using System;
using System.Reflection;
using System.Windows.Forms;
using TeamPlayer4.View;
using Xunit;

namespace TeamPlayer4.Tests
{
    /// <summary>
    /// The shortcut control hosted in a plain form, keys pressed as its text box's KeyDown runs.
    /// </summary>
    public class KeyShortcutsUControlTests : IDisposable
    {
        Form _form = new Form();
        KeyShortcutsUControl _control = new KeyShortcutsUControl();

        public KeyShortcutsUControlTests()
        {
            _form.Controls.Add(_control);
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        private T field<T>(string name)
        {
            return (T)typeof(KeyShortcutsUControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_control);
        }

        private void press(Keys keydata)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(field<TextBox>("textBoxShortcut"), new object[] { new KeyEventArgs(keydata) });
        }

        [Fact]
        public void ModifierAndKeyMakeACompleteShortcutThatClears()
        {
            KeyShortcut changed = null;
            _control.OnKeyShortcutChanged += (sender, e) => changed = e.KeyShortcut;

            press(Keys.Control | Keys.Shift | Keys.A);

            Assert.Equal("Control + Shift + a", field<TextBox>("textBoxShortcut").Text);
            Assert.Equal(ValidationErrors.None, _control.CheckValid());
            Assert.Equal((int)(Keys.Control | Keys.Shift), _control.GetShortcut().Modifiers);
            Assert.Equal((int)(Keys.Control | Keys.Shift), changed.Modifiers);

            field<Button>("buttonClear").PerformClick();
            Assert.Equal("", field<TextBox>("textBoxShortcut").Text);
            Assert.Equal(ValidationErrors.None, _control.CheckValid());
        }

        [Fact]
        public void AKeyWithoutModifierIsIncomplete()
        {
            press(Keys.A);

            Assert.Equal("a", field<TextBox>("textBoxShortcut").Text);
            Assert.Equal(ValidationErrors.Incomplete, _control.CheckValid());
        }

        [Fact]
        public void SetShortcutShowsANamedKey()
        {
            _control.SetShortcut(new KeyShortcut { Modifiers = (int)Keys.Shift, Key = (int)Keys.Delete });

            Assert.Equal("Shift + Delete", field<TextBox>("textBoxShortcut").Text);
            Assert.Equal(ValidationErrors.None, _control.CheckValid());
        }
    }
}
