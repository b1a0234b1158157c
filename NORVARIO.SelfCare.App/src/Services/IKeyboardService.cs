/*
 * Platform service raising events when the on-screen keyboard appears or disappears.
 */
using System;

namespace NORVARIO.SelfCare.App.Services
{
    public interface IKeyboardService
    {
        event EventHandler KeyboardIsShown;
        event EventHandler KeyboardIsHidden;
    }
}
