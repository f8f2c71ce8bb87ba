/*
 * Creates the choice window and runs a new WPF application around it on an STA thread.
 */
using System;

namespace WPFRibbonDigitalClock
{
    public class EntryPoint
    {
        [STAThread]
        public static void Main(string[] args)
        {
            EntryWindow window = new EntryWindow();
            System.Windows.Application app = new System.Windows.Application();
            app.Run(window);
        }
    }
}
