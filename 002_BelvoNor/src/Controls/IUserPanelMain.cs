/*
 * Write-only panel interfaces: callers push in images, visibility, volume range and value, and get
 * mouse clicks back through events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using log4net;
using System.Windows.Forms;

namespace BelvoNor.Controls
{
    public interface IUserPanelMain
    {
        bool Visible { set; }
        Image UserImage { set; }
        List<Image> StatusImages { set; }

        event MouseEventHandler UserClicked;
    }

    public interface IUserPanelVolume
    {
        int MaxVolume { set; }
        int MinVolume { set; }
        bool Visible { set; }
        String VisibleText { set; }
        int Value { set; }

        event MouseEventHandler VolumeUpClicked;
        event MouseEventHandler VolumeDownClicked;
    }
}
