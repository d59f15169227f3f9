/*
 * Runs the main window only when this process can take the named mutex at once, so a second launch
 * exits without opening a window.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace selviZa {
    static class Program {
        static Mutex _mutex;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {
            _mutex = new Mutex(false, "selviZaWindows");
            // A zero timeout makes WaitOne return at once; false means another process already
            // holds the mutex.
            if (_mutex.WaitOne(0, false) == true) {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
                _mutex.ReleaseMutex();
            }
            _mutex.Close();
        }
    }
}
