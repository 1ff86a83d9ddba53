/*
 * A disposable options panel input with enable, visibility and focus state, width alignment and
 * fitting, language update and validation.
 */
using System;

namespace OblaLio.UserInterface
{
    public interface IToolOptionsPanelInput : IDisposable
    {
        bool Enabled { get; set; }

        bool Visible { get; }

        void Focus();

        bool HasFocus { get; }

        int AlignmentWidth { get; }

        void Align(int width);

        void ResizeToFit(int containerWidth);

        void UpdateLanguage();

        bool Validate();
    }
}
