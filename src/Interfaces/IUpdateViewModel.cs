/*
 * Read-only update details: a version, info text and download link.
 */
using System;

namespace TeamPlayer4.Interfaces
{
    public interface IUpdateViewModel
    {
        Version Version { get; }
        string Info { get; }
        string DownloadLink { get; }
    }
}
