using System.Windows.Forms;

namespace DalvoDex.overlay.control
{
    /// <summary>
    /// TCNote実況一覧の1件を表示するコントロール(MelneLinSearchFormが一覧を保持する型)
    /// </summary>
    public class RealiveListViewControl : UserControl
    {
    }
}
