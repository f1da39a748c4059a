using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Converters {
    public class commonAPI {
        public delegate void ConversionDidFail(int code);
        public delegate void ConversionProgress(int percent);
        public delegate void ConversionComplete(string[] outputFiles);

        public ConversionDidFail conversionDidFail;
        public ConversionProgress conversionProgress;
        public ConversionComplete conversionComplete;

        private BackgroundWorker backgroundWorker;
        private List<string> outputFiles;
        private TextBox logWindow;

        public commonAPI() {
            Bootstrap.Initializer.EnsureInitialized();

            backgroundWorker = null;
            logWindow = new TextBox();

            conversionDidFail = null;
            conversionProgress = null;
            conversionComplete = null;

            outputFiles = new List<string>();
        }


        public int StartConversion(string[] parameters) {
            if (backgroundWorker != null) {
                return 0;
            }

            bc.AppCore.AppSettings.aiu(parameters);

            if (bc.AppCore.AppSettings.afv != Options.ConflictAction.askType
                && bc.AppCore.AppSettings.afw != Options.ConflictAction.askType
                && bc.AppCore.AppSettings.ahy.Count != 0
                && bc.AppCore.AppSettings.afs != null && bc.AppCore.AppSettings.afs.Length != 0
            ) {
                if (bc.AppCore.AppSettings.ahx != null && bc.AppCore.AppSettings.ahx.Length > 10 && bc.AppCore.AppSettings.ahx.Substring(7, 1) == "=") {
                    if (bc.AppCore.AppSettings.aiv(bc.AppCore.AppSettings.ahx) != null) {
                        bc.AppCore.AppInfo.auf = uint.MaxValue;
                    }
                }

                bc.AppCore.AppInfo.atp.Clear();

                foreach (var input in bc.AppCore.AppSettings.ahy) {
                    bc.AppCore.AppInfo.atp.Add(input, null);
                }

                backgroundWorker = new BackgroundWorker();
                backgroundWorker.WorkerReportsProgress = true;

                backgroundWorker.DoWork += (o, args) => {
                    var worker = o as BackgroundWorker;

                    bc.AppCore.AppInfo.aul();
                    bc.AppCore.AppInfo.avd(DateTime.Now.ToString("\nyyyy.MM.dd hh:mm:ss"));

                    bool succeeded;

                    try {
                        foreach (var value in bc.AppCore.AppInfo.atp) {
                            if (bc.AppCore.AppInfo.aug) {
                                break;
                            }

                            System.Threading.Thread.Sleep(100);

                            bc.AppCore.AppInfo.atq = value.Key;
                            bc.AppCore.AppInfo.atr = value.Value;
                            bc.AppCore.AppInfo.ats = null;

                            if (bc.AppCore.AppInfo.auu(worker)) {
                                succeeded = bc.AppCore.AppInfo.auv(worker);
                                bc.AppCore.AppInfo.ava();

                                if (!succeeded) {
                                    break;
                                }
                            }
                        }
                    } catch (Exception ex) {
                        if (conversionDidFail != null) {
                            conversionDidFail(20);
                        }
                    }
                };

                backgroundWorker.ProgressChanged += (o, args) => {
                    var state = (Progress.ProgressArgs)args.UserState;

                    switch (state.Kind) {
                        default:
                            break;
                        case au.ProgressKind.D037:
                            bc.AppCore.AppInfo.avm(logWindow, state.Path, state.Detail);
                            break;
                        case au.ProgressKind.D039:
                            bc.AppCore.AppInfo.avi(logWindow, state.Path);
                            break;
                        case au.ProgressKind.D040:
                            bc.AppCore.AppInfo.avj(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(30);
                            }
                            break;
                        case au.ProgressKind.D041:
                            bc.AppCore.AppInfo.avf(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(40);
                            }
                            break;
                        case au.ProgressKind.D042:
                            bc.AppCore.AppInfo.avk(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(50);
                            }
                            break;
                        case au.ProgressKind.D047:
                            bc.AppCore.AppInfo.avl(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(60);
                            }
                            break;
                        case au.ProgressKind.D024:
                            bc.AppCore.AppInfo.ave(logWindow, state.Path);
                            break;
                        case au.ProgressKind.D027:
                            if (outputFiles.IndexOf(bc.AppCore.AppInfo.atw) < 0) {
                                outputFiles.Add(bc.AppCore.AppInfo.atw);
                            }
                            break;
                        case au.ProgressKind.D035:
                            bc.AppCore.AppInfo.avn(logWindow, state.Path);
                            break;
                        case au.ProgressKind.D036:
                        case au.ProgressKind.D034:
                            if (conversionProgress != null) {
                                conversionProgress(0);
                            }
                            break;
                        case au.ProgressKind.D038:
                        case au.ProgressKind.D032:
                            if (conversionProgress != null) {
                                conversionProgress(args.ProgressPercentage);
                            }
                            break;
                        case au.ProgressKind.D023:
                            break;
                        case au.ProgressKind.D046:
                            bc.AppCore.AppInfo.avp(logWindow, state.Path);
                            break;
                        case au.ProgressKind.D045:
                        case au.ProgressKind.D048:
                            bc.AppCore.AppInfo.avs(logWindow, state.Path);
                            break;
                        case au.ProgressKind.D025:
                            bc.AppCore.AppInfo.avh(logWindow, state.Path);
                            break;
                    }
                };

                backgroundWorker.RunWorkerCompleted += (o, args) => {
                    if (bc.AppCore.AppInfo.aug) {
                        bc.AppCore.AppInfo.avt(logWindow);
                    } else {
                        bc.AppCore.AppInfo.avu(logWindow);

                        if (!bc.AppCore.AppInfo.aug && conversionProgress != null) {
                            conversionProgress(100);
                        }
                    }

                    bc.AppCore.AppInfo.aug = false;
                    bc.AppCore.AppInfo.avd(DateTime.Now.ToString("\nyyyy.MM.dd hh:mm:ss"));

                    if (conversionComplete != null) {
                        conversionComplete(this.outputFiles.ToArray());
                    }
                };

                backgroundWorker.RunWorkerAsync();

                return 1;
            }

            if (conversionDidFail != null) {
                conversionDidFail(10);
            }

            return 0;
        }

        public void CancelConversion() {
            bc.AppCore.AppInfo.aug = true;
        }
    }
}
