using System.ComponentModel;
using System.Drawing;

namespace PtzProviderControl.Contracts
{
    /// <summary>
    /// Interface IPtzControlSettings that represents the settings shared between the regular and compact modes
    /// </summary>
    internal interface IPtzControlSettings
    {
        ///<summary>
        /// Gets or sets a value indicating whether or not the control supports the pan actions
        ///</summary>
        [Description("Gets or sets a value indicating whether or not the control supports the pan actions")]
        bool SupportsPan { get; set; }

        ///<summary>
        /// Gets or sets a value indicating whether or not the control supports the tilt actions
        ///</summary>
        [Description("Gets or sets a value indicating whether or not the control supports the tilt actions")]
        bool SupportsTilt { get; set; }

        ///<summary>
        /// Gets or sets the default color of the control.
        ///</summary>
        [Description("Gets or sets the default color of the control.")]
        Color DefaultColor { get; set; }

        ///<summary>
        /// Gets or sets the color of the hovered state of the control.
        ///</summary>
        [Description("Gets or sets the color of the hovered state of the control.")]
        Color HoverColor { get; set; }

        ///<summary>
        /// Gets or sets the color of the symbol of the control.
        ///</summary>
        [Description("Gets or sets the color of the symbol of the control.")]
        Color SymbolColor { get; set; }
        /// <summary>
        /// Zoom support is set per direction, so a control may offer zoom in without zoom out.
        /// </summary>
        bool SupportsZoomIn { get; set; }
        /// <summary>
        /// Unlike the other settings, the zoom flags carry no Description attribute, so no
        /// description text is attached to them.
        /// </summary>
        bool SupportsZoomOut { get; set; }

        ///<summary>
        /// Gets or sets the Size representing the size of the control in the particular mode.
        ///</summary>
        [Description("Gets or sets the Size representing the size of the control in the particular mode.")]
        Size Size { get; set; }

    }
}
