/*
 * Runs a file conversion on a BackgroundWorker and reports back through three caller-set
 * delegates: numeric failure codes, percentage progress and the final list of output files.
 * StartConversion parses arguments into the shared App.AppCore.AppSettings, fills
 * App.AppCore.AppInfo.Tables with one entry per input file and starts the worker. The worker
 * converts each source in turn, and its progress reports are routed by kind to AppInfo's logging
 * methods and the delegates. An instance runs one conversion at a time, because backgroundWorker
 * stays non-null until the completed handler clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Converters {
    public class commonAPI {
        public delegate void ConversionDidFail(int code);
        public delegate void ConversionProgress(int percent);
        public delegate void ConversionComplete(string[] outputFiles);

        /// <summary>
        /// Receives failure codes. It gets 10 when the parsed arguments are rejected and 20 when
        /// the conversion loop throws. Codes 30, 40, 50 and 60 mean open, remove, open-or-create
        /// and save failures reported during the run.
        /// </summary>
        public ConversionDidFail conversionDidFail;
        public ConversionProgress conversionProgress;
        /// <summary>
        /// Called once from the completed handler with the distinct output files, whether the run
        /// finished or was cancelled.
        /// </summary>
        public ConversionComplete conversionComplete;

        /// <summary>
        /// This stays non-null while a run is active. StartConversion returns 0 without any
        /// callback until RunWorkerCompleted sets it back to null.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        private List<string> outputFiles;
        /// <summary>
        /// The AppInfo logging methods write into this TextBox, which this class does not expose.
        /// </summary>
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


        /// <summary>
        /// Returns 1 once the worker has started. It returns 0 if a run is already active or the
        /// settings are incomplete, and only the second case raises conversionDidFail(10).
        /// </summary>
        public int StartConversion(string[] parameters) {
            if (backgroundWorker != null) {
                return 0;
            }

            // InputFiles is cleared first so files from an earlier call are not added to this run.
            App.AppCore.AppSettings.InputFiles.Clear();
            App.AppCore.AppSettings.ParseArguments(parameters);

            // Both conflict options must be non-interactive, since the AskFileConflict case below
            // does nothing. There must also be at least one input file and a non-empty output
            // file.
            if (App.AppCore.AppSettings.OverwriteFile != Options.ConflictAction.askType
                && App.AppCore.AppSettings.OverwriteTable != Options.ConflictAction.askType
                && App.AppCore.AppSettings.InputFiles.Count != 0
                && App.AppCore.AppSettings.OutputFile != null && App.AppCore.AppSettings.OutputFile.Length != 0
            ) {
                // MaxRecords is raised to uint.MaxValue only when Key is longer than 10
                // characters, has '=' at index 7 and ValidateKey returns non-null. Otherwise
                // MaxRecords keeps its current value.
                if (App.AppCore.AppSettings.Key != null && App.AppCore.AppSettings.Key.Length > 10 && App.AppCore.AppSettings.Key.Substring(7, 1) == "=") {
                    if (App.AppCore.AppSettings.ValidateKey(App.AppCore.AppSettings.Key) != null) {
                        App.AppCore.AppInfo.MaxRecords = uint.MaxValue;
                    }
                }

                // Tables and outputFiles are reset so results from a previous run don't carry
                // over. Each input is added with a null value, which the worker later copies into
                // SelectedTables.
                App.AppCore.AppInfo.Tables.Clear();
                outputFiles.Clear();

                foreach (var input in App.AppCore.AppSettings.InputFiles) {
                    App.AppCore.AppInfo.Tables.Add(input, null);
                }

                backgroundWorker = new BackgroundWorker();
                // Without this flag, the ReportProgress calls made during conversion would throw
                // instead of raising ProgressChanged.
                backgroundWorker.WorkerReportsProgress = true;

                backgroundWorker.DoWork += (o, args) => {
                    var worker = o as BackgroundWorker;

                    App.AppCore.AppInfo.ResetState();
                    // The custom format begins with a literal newline, so each timestamp starts a
                    // new log line.
                    App.AppCore.AppInfo.AppendToLog(DateTime.Now.ToString("\nyyyy.MM.dd HH:mm:ss"));

                    bool succeeded;

                    try {
                        foreach (var value in App.AppCore.AppInfo.Tables) {
                            // Cancellation is only checked here, before each source starts.
                            if (App.AppCore.AppInfo.Cancelled) {
                                break;
                            }

                            System.Threading.Thread.Sleep(100);

                            // These shared fields tell CheckSourceExists and ConvertAll which file
                            // and tables to process. CurrentTable is cleared so nothing from the
                            // previous source remains.
                            App.AppCore.AppInfo.SourceFile = value.Key;
                            App.AppCore.AppInfo.SelectedTables = value.Value;
                            App.AppCore.AppInfo.CurrentTable = null;

                            // A source that fails the existence check is skipped and the loop goes
                            // on. A failed conversion stops the whole run, but only after
                            // CloseSource has run.
                            if (App.AppCore.AppInfo.CheckSourceExists(worker)) {
                                succeeded = App.AppCore.AppInfo.ConvertAll(worker);
                                App.AppCore.AppInfo.CloseSource();

                                if (!succeeded) {
                                    break;
                                }
                            }
                        }
                    } catch (Exception ex) {
                        // Any exception ends the loop and is reported as code 20, and
                        // RunWorkerCompleted still runs afterwards.
                        if (conversionDidFail != null) {
                            conversionDidFail(20);
                        }
                    }
                };

                backgroundWorker.ProgressChanged += (o, args) => {
                    // UserState must be a Progress.ProgressArgs, or this cast throws.
                    var state = (Progress.ProgressArgs)args.UserState;

                    switch (state.Kind) {
                        default:
                            break;
                        case Progress.ProgressKind.StartConverting:
                            App.AppCore.AppInfo.LogStartConverting(logWindow, state.Path, state.Detail);
                            break;
                        case Progress.ProgressKind.Loading:
                            App.AppCore.AppInfo.LogLoading(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.OpenFailed:
                            App.AppCore.AppInfo.LogOpenFailed(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(30);
                            }
                            break;
                        case Progress.ProgressKind.RemoveFailed:
                            App.AppCore.AppInfo.LogRemoveFailed(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(40);
                            }
                            break;
                        case Progress.ProgressKind.OpenOrCreateFailed:
                            App.AppCore.AppInfo.LogOpenOrCreateFailed(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(50);
                            }
                            break;
                        case Progress.ProgressKind.SaveFailed:
                            App.AppCore.AppInfo.LogSaveFailed(logWindow, state.Path);
                            if (conversionDidFail != null) {
                                conversionDidFail(60);
                            }
                            break;
                        case Progress.ProgressKind.Skipped:
                            App.AppCore.AppInfo.LogSkipped(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.OutputFile:
                            // The file name comes from AppInfo.OutputFile, not from the report,
                            // and each name is added once, so the final array has no duplicates.
                            if (outputFiles.IndexOf(App.AppCore.AppInfo.OutputFile) < 0) {
                                outputFiles.Add(App.AppCore.AppInfo.OutputFile);
                            }
                            break;
                        case Progress.ProgressKind.Table:
                            App.AppCore.AppInfo.LogTable(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.ProgressReset:
                        // Overall and per-sheet progress feed the same callback, so the caller
                        // sees one percentage that restarts at 0 on each reset.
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
                            App.AppCore.AppInfo.LogSkippedTable(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.Summary:
                        case Progress.ProgressKind.TableSummary:
                            App.AppCore.AppInfo.LogSummary(logWindow, state.Path);
                            break;
                        case Progress.ProgressKind.Message:
                            App.AppCore.AppInfo.LogMessage(logWindow, state.Path);
                            break;
                    }
                };

                backgroundWorker.RunWorkerCompleted += (o, args) => {
                    // DoWork can end normally, by a break or by a caught exception, and only the
                    // cancel flag decides which message is logged. It also decides whether 100
                    // percent is reported.
                    if (App.AppCore.AppInfo.Cancelled) {
                        App.AppCore.AppInfo.LogCancelled(logWindow);
                    } else {
                        App.AppCore.AppInfo.LogFinished(logWindow);

                        if (!App.AppCore.AppInfo.Cancelled && conversionProgress != null) {
                            conversionProgress(100);
                        }
                    }

                    // Clearing the flag lets the next run start uncancelled.
                    App.AppCore.AppInfo.Cancelled = false;
                    App.AppCore.AppInfo.AppendToLog(DateTime.Now.ToString("\nyyyy.MM.dd HH:mm:ss"));
                    // backgroundWorker is nulled before conversionComplete runs, so
                    // StartConversion called from inside that callback is accepted.
                    backgroundWorker = null;

                    if (conversionComplete != null) {
                        // ToArray hands the caller a separate array, so clearing outputFiles in a
                        // later run leaves it unchanged.
                        conversionComplete(this.outputFiles.ToArray());
                    }
                };

                backgroundWorker.RunWorkerAsync();

                return 1;
            }

            // Reached only when the settings check above fails.
            if (conversionDidFail != null) {
                conversionDidFail(10);
            }

            return 0;
        }

        public void CancelConversion() {
            // This only sets the shared flag. The worker loop stops before the next source, and
            // RunWorkerCompleted then logs the cancellation and clears the flag.
            App.AppCore.AppInfo.Cancelled = true;
        }
    }
}
