/*
 * Defines a fixed-size, always-on-top dialog with no icon or taskbar entry, laid out as a
 * three-column grid of twelve numbered buttons with a "clear all" button below. The designer half
 * builds the buttons and subscribes each Click to its own handler here, one handler per button,
 * plus Load and FormClosing.
 */
using System;
using System.Windows.Forms;

namespace WeltaNex
{
    public partial class PowerKey : Form
    {
        /// <summary>
        /// InitializeComponent must run first, because it creates every button and attaches all the
        /// event handlers in this class.
        /// </summary>
        public PowerKey()
        {
            InitializeComponent();
        }

        private void PowerKey_Load(object sender, EventArgs e)
        {

        }

        private void btn_pwkey1_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey2_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey3_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey4_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey5_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey6_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey7_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey8_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey9_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey10_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey11_Click(object sender, EventArgs e)
        {

        }

        private void btn_pwkey12_Click(object sender, EventArgs e)
        {

        }

        private void btn_clear_Click(object sender, EventArgs e)
        {

        }

        private void PowerKey_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }
    }
}
