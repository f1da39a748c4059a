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

            bc.AppCore.AppSettings.InputFiles.Clear();
            bc.AppCore.AppSettings.ParseArguments(parameters);

            if (bc.AppCore.AppSettings.OverwriteFile != Options.ConflictAction.askType
                && bc.AppCore.AppSettings.OverwriteTable != Options.ConflictAction.askType
                && bc.AppCore.AppSettings.InputFiles.Count != 0
                && bc.AppCore.AppSettings.OutputFile != null && bc.AppCore.AppSettings.OutputFile.Length != 0
            ) {
                if (bc.AppCore.AppSettings.Key != null && bc.AppCore.AppSettings.Key.Length > 10 && bc.AppCore.AppSettings.Key.Substring(7, 1) == "=") {
                    if (bc.AppCore.AppSettings.ValidateKey(bc.AppCore.AppSettings.Key) != null) {
                        bc.AppCore.AppInfo.MaxRecords = uint.MaxValue;
                    }
                }

                bc.AppCore.AppInfo.Tables.Clear();
                outputFiles.Clear();

                foreach (var input in bc.AppCore.AppSettings.InputFiles) {
                    bc.AppCore.AppInfo.Tables.Add(input, null);
                }

                backgroundWorker = new BackgroundWorker();
                backgroundWorker.WorkerReportsProgress = true;

                backgroundWorker.DoWork += (o, args) => {
                    var worker = o as BackgroundWorker;

                    bc.AppCore.AppInfo.ResetState();
                    bc.AppCore.AppInfo.AppendToLog(DateTime.Now.ToString("\nyyyy.MM.dd HH:mm:ss"));

                    bool succeeded;

                    try {
                        foreach (var value in bc.AppCore.AppInfo.Tables) {
                            if (bc.AppCore.AppInfo.Cancelled) {
                                break;
                            }

                            System.Threading.Thread.Sleep(100);

                            bc.AppCore.AppInfo.SourceFile = value.Key;
                            bc.AppCore.AppInfo.SelectedTables = value.Value;
                            bc.AppCore.AppInfo.CurrentTable = null;

                            if (bc.AppCore.AppInfo.CheckSourceExists(worker)) {
                                succeeded = bc.AppCore.AppInfo.ConvertAll(worker);
                                bc.AppCore.AppInfo.CloseSource();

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
                        case Progress.ProgressKind.StartConverting:
                            bc.AppCore.AppInfo.LogStartConverting(logWindow, state.Path, state.Detail);
                            break;
                        case Progress.ProgressKind.Loading:
                            bc.AppCore.AppInfo.LogLoading(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.OpenFailed:
                            bc.AppCore.AppInfo.LogOpenFailed(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(30);
                            }
                            break;
                        case Progress.ProgressKind.RemoveFailed:
                            bc.AppCore.AppInfo.LogRemoveFailed(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(40);
                            }
                            break;
                        case Progress.ProgressKind.OpenOrCreateFailed:
                            bc.AppCore.AppInfo.LogOpenOrCreateFailed(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(50);
                            }
                            break;
                        case Progress.ProgressKind.SaveFailed:
                            bc.AppCore.AppInfo.LogSaveFailed(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(60);
                            }
                            break;
                        case Progress.ProgressKind.Skipped:
                            bc.AppCore.AppInfo.LogSkipped(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.OutputFile:
                            if (outputFiles.IndexOf(bc.AppCore.AppInfo.OutputFile) < 0) {
                                outputFiles.Add(bc.AppCore.AppInfo.OutputFile);
                            }
                            break;
                        case Progress.ProgressKind.Table:
                            bc.AppCore.AppInfo.LogTable(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.ProgressReset:
                        case Progress.ProgressKind.SheetProgressReset:
                            if (conversionProgress != null) {
                                conversionProgress(0);
                            }
                            break;
                        case Progress.ProgressKind.ProgressStep:
                        case Progress.ProgressKind.SheetProgressStep:
                            if (conversionProgress != null) {
                                conversionProgress(args.ProgressPercentage);
                            }
                            break;
                        case Progress.ProgressKind.AskFileConflict:
                            break;
                        case Progress.ProgressKind.SkippedTable:
                            bc.AppCore.AppInfo.LogSkippedTable(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.Summary:
                        case Progress.ProgressKind.TableSummary:
                            bc.AppCore.AppInfo.LogSummary(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.Message:
                            bc.AppCore.AppInfo.LogMessage(logWindow, state.Path);
                            break;
                    }
                };

                backgroundWorker.RunWorkerCompleted += (o, args) => {
                    if (bc.AppCore.AppInfo.Cancelled) {
                        bc.AppCore.AppInfo.LogCancelled(logWindow);
                    } else {
                        bc.AppCore.AppInfo.LogFinished(logWindow);

                        if (!bc.AppCore.AppInfo.Cancelled && conversionProgress != null) {
                            conversionProgress(100);
                        }
                    }

                    bc.AppCore.AppInfo.Cancelled = false;
                    bc.AppCore.AppInfo.AppendToLog(DateTime.Now.ToString("\nyyyy.MM.dd HH:mm:ss"));
                    backgroundWorker = null;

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
            bc.AppCore.AppInfo.Cancelled = true;
        }
    }
}
