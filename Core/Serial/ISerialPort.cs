namespace Serial;

public interface ISerialPort : IDisposable
{
    /// <summary>
    /// Gets the port name.
    /// </summary>
    /// <value>The name of the port.</value>
    string PortName { get; }

    /// <summary>
    /// Gets or sets the write timeout.
    /// </summary>
    /// <value>The write timeout.</value>
    int WriteTimeout { get; set; }

    /// <summary>
    /// Gets or sets the read timeout.
    /// </summary>
    /// <value>The read timeout.</value>
    int ReadTimeout { get; set; }
    bool IsOpen { get; }
    int BytesToRead { get; }
    Stream BaseStream { get; }
    void Open();
    void Close();
    void Flush();
    /// <summary>
    /// Sends the given bytes as they are, so any framing must already be applied by the caller.
    /// </summary>
    void Write(byte[] bytes);
    /// <summary>
    /// Returns whatever bytes are available; the buffer overload instead returns the number of
    /// bytes copied.
    /// </summary>
    byte[] Read();
    int Read(byte[] buffer, int offset, int count);
    int ReadByte();
}
