using System;
using UnityEngine;

// Readme asset used for SDK Import package window.

/// <summary>
/// An asset used to display readme files from a package.
/// </summary>
public class Readme : ScriptableObject
{
    /// <summary>
    /// Header icon.
    /// </summary>
    public Texture2D icon;

    /// <summary>
    /// Header title.
    /// </summary>
    public string title;

    /// <summary>
    /// The array containing each section of the readme.
    /// </summary>
    public Section[] sections;

    /// <summary>
    /// Whether or not the layout has been loaded.
    /// </summary>
    public bool loadedLayout;

    /// <summary>
    /// Stores the heading, text, and links for a section.
    /// </summary>
    [Serializable]
    public class Section
    {
        /// <summary>
        /// Section subtitle
        /// </summary>
        public string heading;

        /// <summary>
        /// Section text
        /// </summary>
        public string text;

        /// <summary>
        /// Section url button label
        /// </summary>
        public string linkText;

        /// <summary>
        /// Section url link
        /// </summary>
        public string url;
    }
}
