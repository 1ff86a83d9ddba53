using System.Xml.Serialization;

namespace OblaLio
{
    public enum RestoreVisibilityBehavior
    {
        /// <summary>
        /// Default is 0, which means neither Visible nor Hidden has been chosen.
        /// </summary>
        Default = 0,
        Visible = 1,
        Hidden = 2,

        /// <summary>
        /// Names callers use: objects with no recorded entry are left as they are (Default), hidden
        /// (Hidden) or unhidden (Visible).
        /// </summary>
        Nothing = Default,
        HideObjectsInAddedViews = Hidden,
        RestoreToOrigionalVisibility = Visible,
        DoNotRestore = Default,
        None = Default,
        Hide = Hidden,
        Show = Visible,
        ShowAll = Visible,
    }
}
