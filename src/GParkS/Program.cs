using System;
using System.Windows.Forms;

namespace GParkS
{
    static class Program
    {
        /// <summary>这是该应用程序的主要向量。</summary>
        [MTAThread]
        static void Main()
        {
            Application.Run(new GParkS());
        }
    }
}
