/*
 * Starts the application. It sets up audio, the database and configuration, then checks write
 * access, the web service hosts and the taskbar position. It settles from the license type whether
 * the run is a trial, runs MainForm until it closes, then frees audio and logs the end. Any
 * refusal before Application.Run ends the process without a main window, and config values written
 * during the license check are in place before MainForm starts.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Newtonsoft.Json;
using Obremex.CommonLib.App;
using App = Obremex.CommonLib.App;

namespace Obremex.LuckyDraw
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // BASS is set up on the default output device (-1) at 44100 Hz; on failure the user
            // may still choose to continue.
            if (!Un4seen.Bass.Bass.BASS_Init(-1,//设置缺省设备  
            44100, //设置采样率  
            Un4seen.Bass.BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero)) //设置其它属性(缺省)与窗体句柄(不需要)  
            {
                if (System.Windows.Forms.MessageBox.Show("音频系统启动失败，仍要继续运行吗？", "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }
            // A failed database connection ends the program before any configuration is loaded.
            if (!DBController.connect_db())
            {
                MessageBox.Show("数据库连接失败");
                return;
            }

            // Config is loaded before the globals below are set and before Global.Init. IsTrial
            // starts true, so any license branch that does not clear it leaves a trial run.
            App.Global.config.loadConfig();
            App.Global.OfficalDomain = "www.drawvendor-cn.example";
            App.Global.IsTrial = true;
            Global.Instance.OfficalSiteIsOK = true;

            App.Global.ProductCode = "SydaBex.LuckyDraw.Wheel";

            Obremex.CommonLib.App.Global.Init();

            // Start markers go to both the log and the result output; matching end markers follow
            // once the window closes.
            SchemaManager.Instance.WriteLog("--------------------------------------------------->>");
            SchemaManager.Instance.WriteLog("程序运行开始");

            SchemaManager.Instance.WriteResult("--------------------------------------------------->>");
            SchemaManager.Instance.WriteResult("打开软件");

            if (App.Global.config.getValue("IsUseIEProxy") == "1")
            {
                Obremex.Framework.WebServiceCaller.User.Instance.EnableIEProxy();
            }
            // Writing a small file next to the executable checks write permission; on failure the
            // user may go on, knowing that nothing will be saved.
            if (!Obremex.CommonLib.IO.File.WriteFileContent(Application.StartupPath + "\\test.tmp", "1"))
            {
                if (System.Windows.Forms.MessageBox.Show("由于运行权限不足，本次运行您将无法正常保存任何数据。如需正常运行，请重新运行软件，右键->以管理员身份运行。\n要继续运行吗？", "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            // Two hosts are registered before Init; if Init fails, OfficalSiteIsOK is cleared so
            // that the Online license path falls back to the local registration check.
            Obremex.Framework.WebServiceCaller.User.Instance.listHost.Add("www.drawvendor-cn.example");
            Obremex.Framework.WebServiceCaller.User.Instance.listHost.Add("www.drawvendor-com.example");
            if (!Obremex.Framework.WebServiceCaller.User.Instance.Init())
            {
                Global.Instance.OfficalSiteIsOK = false;
            }
            // Any taskbar position other than the bottom ends the program.
            if (BaseLib.TaskbarHelper.GetTaskbarPosition() != BaseLib.TaskbarHelper.TaskbarPosition.TPS_BOTTOM)
            {
                MessageBox.Show("为保证全屏效果，windows任务栏必须设置为靠底部，请更改后再重新运行软件");
                return;
            }
            //授权判定
            switch (App.Global.LicenseType)
            {
                // A license type not listed here keeps IsTrial true. When this type is registered,
                // every non-empty KeyCode pair is copied into config with setValue's third
                // argument true.
                case "SoftDog.YT":
                    App.Global.IsTrial = !Global.Instance.IsReg("All");
                    if (!App.Global.IsTrial)
                    {
                        foreach (DictionaryEntry item in App.Global.KeyCode)
                        {
                            if (!string.IsNullOrEmpty(item.Key.ToString()) && !string.IsNullOrEmpty(item.Value.ToString()))
                            {
                                App.Global.config.setValue(item.Key.ToString(), item.Value.ToString(), true);
                            }
                        }
                    }

                    break;
                // Mobile only sets the trial flag from the registration check and copies no keys.
                case "Mobile":
                    App.Global.IsTrial = !Global.Instance.IsReg("All");

                    break;
                // Online logs in and takes a returned string of exactly 36 characters as success;
                // any other length leaves IsTrial as set above, true.
                case "Online":
                    if (Global.Instance.OfficalSiteIsOK)
                    {
                        if (Obremex.Framework.WebServiceCaller.User.Instance.Login(App.Global.LoginName, App.Global.Password, App.Global.ProductCode).Length == 36)
                        {
                            //修正授权类型以及注册码
                            if (Obremex.Framework.WebServiceCaller.User.Instance.UpdateLicenseCode(App.Global.ProductCode, "2", ""))
                            {
                                //清除旧的核心参数配置
                                Global.Instance.ClearCoreCode();
                                //注册试用
                                App.Global.IsTrial = false;
                                // 获取核心参数
                                string objCoreCode = string.Format("token={0}&BizCode=Reg0k", Obremex.CommonLib.App.Global.Token);
                                string strCoreCode = Obremex.Framework.WebServiceCaller.User.Instance.WSCall(false, "LuckyDrawWheel", objCoreCode, "");
                                // An empty core code answer clears the core code and ends the
                                // program before the window opens. Otherwise the JSON object is
                                // loaded into a Hashtable and each non-empty key/value pair is
                                // saved to config.
                                if (string.IsNullOrEmpty(strCoreCode))
                                {
                                    Global.Instance.ClearCoreCode();
                                    return;
                                }
                                else
                                {
                                    Hashtable hashTable = JsonConvert.DeserializeObject<Hashtable>(strCoreCode);
                                    foreach (DictionaryEntry item in hashTable)
                                    {
                                        if (!string.IsNullOrEmpty(item.Key.ToString()) && !string.IsNullOrEmpty(item.Value.ToString()))
                                        {
                                            App.Global.config.setValue(item.Key.ToString(), item.Value.ToString(), true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A failed license update keeps the run a trial.
                                App.Global.IsTrial = true;
                            }
                        }
                    }
                    else
                    {
                        App.Global.IsTrial = !Global.Instance.IsReg("All");
                    }
                    break;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());

            // Runs only after Application.Run returns, that is, after the main form has closed.
            Un4seen.Bass.Bass.BASS_Free();

            SchemaManager.Instance.WriteResult("关闭软件");
            SchemaManager.Instance.WriteResult("<<---------------------------------------------------");

            SchemaManager.Instance.WriteLog("程序运行结束");
            SchemaManager.Instance.WriteLog("<<---------------------------------------------------");
        }
    }
}
