using System.Windows.Forms;

namespace libR5
{
    public class DGV : DataGridView
    {
    }
}
