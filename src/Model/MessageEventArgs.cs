using System;

/// <summary>
///     Custom EventArgs derived object for message transfer
/// </summary>
public sealed class MessageEventArgs : EventArgs
{
    private string message;

    /// <summary>
    ///     Create a MessageEventArgs object
    /// </summary>
    /// <param name="message">Message to copy</param>
    public MessageEventArgs(string message)
    {
        SetMessage(message);
    }

    /// <summary>
    ///     Gets the message
    /// </summary>
    public string GetMessage()
    {
        return message;
    }

    private void SetMessage(string value)
    {
        message = value;
    }
}
