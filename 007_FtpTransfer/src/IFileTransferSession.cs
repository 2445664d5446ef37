/*
 * Declares the contract for a disposable transfer session, through which callers queue transfer
 * requests, abort a transfer, check the connection state, read the queued files as strings, and
 * subscribe to directory conflict events.
 */
using System;
using System.Collections.Generic;
using FtpTransferCore.FileFolderConflictResolution;
using FtpTransferCore.TransferRequest;
namespace FtpTransfer
{
    internal interface IFileTransferSession : System.IDisposable
    {
        event System.EventHandler<FtpTransferCore.FileFolderConflictResolution.DirConflictResolutionEventArgs> DirConflictOccurred;
        [System.Runtime.CompilerServices.SpecialName]
        bool IsConnected();
        [System.Runtime.CompilerServices.SpecialName]
        System.Collections.Generic.List<string> QueuedFiles();
        void QueueTransfer(FtpTransferCore.TransferRequest.ITransferRequest request);
        void AbortTransfer();
    }
}
