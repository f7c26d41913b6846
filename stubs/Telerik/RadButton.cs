// Stand-in for the commercial Telerik button library, which no registry serves: a plain
// Windows Forms button with only the members the program calls. It draws no round shape.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadButton : Button, ISupportInitialize
    {
        public RoundRectShape Shape { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace Telerik.WinControls
{
    public class RoundRectShape : Component
    {
        public RoundRectShape(IContainer container)
        {
            container.Add(this);
        }
    }
}
