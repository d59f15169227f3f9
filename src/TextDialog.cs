/*
 * Asks for one line of text; the caller sets the title in Text and the first value in TextVal, and
 * reads TextVal back after OK.
 */
using System.Windows.Forms;

namespace selviZa
{
    public partial class TextDialog : Form
    {
        public TextDialog()
        {
            InitializeComponent();
        }

        public string TextVal
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }
    }
}
