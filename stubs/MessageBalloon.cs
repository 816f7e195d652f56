// Replacement for BalloonCS.MessageBalloon (outside code): a balloon message with a title and an
// icon, shown under a control, over a balloon ToolTip.
using System.Windows.Forms;

namespace BalloonCS
{
    public enum TooltipIcon
    {
        None = 0,
        Info = 1,
        Warning = 2,
        Error = 3
    }

    public enum BalloonAlignment
    {
        TopLeft,
        TopMiddle,
        TopRight,
        LeftMiddle,
        RightMiddle,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public class MessageBalloon
    {
        private readonly ToolTip m_ToolTip = new ToolTip();

        public MessageBalloon()
        {
            m_ToolTip.IsBalloon = true;
        }

        public string Title { get; set; }
        public TooltipIcon TitleIcon { get; set; }
        public string Text { get; set; }
        public Control Parent { get; set; }
        public BalloonAlignment Align { get; set; }

        public void Show()
        {
            if (Parent == null)
                return;
            m_ToolTip.ToolTipTitle = Title ?? "";
            m_ToolTip.ToolTipIcon = (ToolTipIcon)TitleIcon;
            int y = Align >= BalloonAlignment.BottomLeft ? Parent.Height : 0;
            m_ToolTip.Show(Text ?? "", Parent, Parent.Width / 2, y);
        }

        public void Hide()
        {
            if (Parent != null)
                m_ToolTip.Hide(Parent);
        }
    }
}
