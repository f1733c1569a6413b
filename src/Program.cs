/*
 * Starts the Windows Forms application with MainForm only when this process is the first to create
 * a named system mutex, so a second copy exits at once without a window. GC.KeepAlive keeps the
 * mutex referenced, and so alive, until the form closes.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace PelleNix
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //ミューテックスオブジェクトのインスタンスを生成する
            //明示的にシステムの規定の動作を必要としないMutexのコンストラクタなので
            //ここではローカルの変数とした
            //存在するカーネルオブジェクトに名前を指定する場合には第一引数はfalseとすること
            //trueとした場合には確認ダイアログが立ち上がる
            bool canCreateNew;
            System.Threading.Mutex mutex =
                new System.Threading.Mutex(false,
                                "LogonoffManagementUniqueName",
                                out canCreateNew);

            //作成に成功した場合のみ動作するようにする
            if (canCreateNew)
            {
                Application.Run(new MainForm());
                GC.KeepAlive(mutex);
            }
        }
    }
}
