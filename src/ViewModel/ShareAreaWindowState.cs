/*
 * Two share-area window states; Normal is zero, so it is the enum's default value.
 */
using System.Windows;
using System.Windows.Controls;
using TeamPlayer4.Data;
using TeamPlayer4.Helpers;
using TeamPlayer4.Interfaces;
using TeamPlayer4.View;

namespace TeamPlayer4.ViewModel
{
    public enum ShareAreaWindowState
    {
        Normal = 0,
        Maximized,
    }

}
