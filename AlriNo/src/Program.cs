/*
 * Starts the Windows Forms application on an STA thread with visual styles and GDI text rendering,
 * then keeps running FormMainRibbon until that window closes.
 */
using System;
using System.Windows.Forms;

namespace AlriNo
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The "UI" and "Comm" loggers write to the console.
            log4net.Config.BasicConfigurator.Configure();

            // Windows Forms 애플리케이션을 시작하기 위한 기본 설정을 초기화합니다.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 기본 Form 실행
            Application.Run(new FormMainRibbon());
        }
    }
}
