/*
 * Carries one progress event from the worker thread: its kind, a number, and two strings such as
 * the source and output paths.
 */
using System;

namespace Progress
{
    public class ProgressArgs
    {
        public ProgressKind Kind;
        public int Value;
        public string Path;
        public string Detail;

        public ProgressArgs(ProgressKind kind, int value, String path, string detail)
        {
            Kind = kind;
            Value = value;
            Path = path;
            Detail = detail;
        }
    }
}
