/*
 * Wraps a System.IO.Ports.SerialPort and exposes open, close, flush, read and write calls on it.
 * The port is either built from a checked port name with fixed settings or passed in ready-made.
 * Each I/O call first runs ThrowIfDisposed and then ThrowIfClosed, so callers must call Open
 * before reading, writing or flushing. After Dispose, those calls throw ObjectDisposedException.
 * Most errors from the port are logged and rethrown as the program's own serial exceptions, while
 * timeouts from the buffer and single-byte reads pass through unchanged.
 */
using System;
using OS = System.OperatingSystem;
using System.Diagnostics;

using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;

using Util;

using Util.Logging;

namespace Serial {
  public class SimpleSerialPort : ISerialPort, IDisposable {
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    readonly private SerialPort serialPort;
    /// <summary>
    /// Captured once at construction, so a later change to the wrapped port's PortName is not
    /// reflected here.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    readonly private string name;

    public SerialPort Port {
      get {
        return serialPort ?? throw new InvalidOperationException( "[NullGuard] Return value of property 'System.IO.Ports.SerialPort Serial.SimpleSerialPort::Port()' is null." );
      }
    }

    public Stream BaseStream {
      get {
        return Port.BaseStream ?? throw new InvalidOperationException( "[NullGuard] Return value of property 'System.IO.Stream Serial.SimpleSerialPort::BaseStream()' is null." );
      }
    }

    public string PortName {
      get {
        return name ?? throw new InvalidOperationException( "[NullGuard] Return value of property 'System.String Serial.SimpleSerialPort::PortName()' is null." );
      }
    }

    public Int32 WriteTimeout {
      get {
        return Port.WriteTimeout;
      }
      // The new value is skipped when it equals the current one. An IOException is logged but
      // swallowed, so the old timeout may silently stay in effect.
      set {
        ThrowIfDisposed();
        if( value == WriteTimeout )
          return;

        try {
          Port.WriteTimeout = value;
          Log.Debug( $"WriteTimeout={value}", nameof( WriteTimeout ) );
        }
        catch( IOException e ) {
          Log.Fatal( e, nameof(WriteTimeout), 52 );
        }
      }
    }

    public Int32 ReadTimeout {
      get {
        return Port.ReadTimeout;
      }
      // Same rules as WriteTimeout. The value also bounds the polling loop in the parameterless
      // Read, where a negative value means wait forever.
      set {
        ThrowIfDisposed();
        if( value == ReadTimeout )
          return;

        try {
          Port.ReadTimeout = value;
          Log.Debug( $"ReadTimeout={value}", nameof( ReadTimeout ) );
        }
        catch( IOException e ) {
          Log.Fatal( e, nameof( ReadTimeout ), 72 );
        }
      }
    }

    public Boolean IsOpen {
      get { return Port.IsOpen; }
    }

    /// <summary>
    /// A closed or disposed port throws first. A failure while querying is logged and reported as
    /// 0, so callers cannot tell it apart from an empty input buffer.
    /// </summary>
    public int BytesToRead {
      get {
        ThrowIfDisposed();
        ThrowIfClosed();
        try {
          return Port.BytesToRead;
        }
        catch( IOException e ) {
          Log.Error( e, nameof(BytesToRead), 94 );
          return 0;
        }
        catch( InvalidOperationException e ) {
          Log.Error( e, nameof( BytesToRead ), 100 );
          return 0;
        }
      }
    }

    public Boolean Disposed { get; private set; }



    /// <summary>
    /// The logger is keyed to the declaring type, found by reflection once when the class is first
    /// used.
    /// </summary>
    static readonly ILogger Log = Logging.GetLogger( MethodBase.GetCurrentMethod()?.DeclaringType );

    /// <summary>
    /// The name is validated before the port is created, and the port is created but not opened. On
    /// non-Windows systems any non-null name passes.
    /// </summary>
    public SimpleSerialPort( String portName ) {
      if( portName == null )
        throw new ArgumentNullException( nameof(portName), "[NullGuard] portName is null." );

      if( !IsValidPortName( portName ) ) {
        Log.Error( "Port name " + portName + " is invalid", ".ctor" );
        throw new ArgumentException( "Port name " + portName + " is invalid." );
      }
      name = portName;

      serialPort = CreateSerialPort( PortName );
    }

    /// <summary>
    /// The given port is used as is, with its existing baud rate, timeouts and open state left
    /// untouched.
    /// </summary>
    public SimpleSerialPort( SerialPort port ) {
      if( port == null )
        throw new ArgumentNullException( nameof(port), "[NullGuard] port is null." );

      name = port.PortName;
      serialPort = port;
    }

    /// <summary>
    /// Passes false so only the Disposed flag is set, and the wrapped port is not touched from the
    /// finalizer.
    /// </summary>
    ~SimpleSerialPort() {
      Dispose( false );
    }

    public void Dispose() {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Repeated calls return early. Disposed is set only after Close runs, because Close does
    /// nothing once Disposed is true and would otherwise leave the port open.
    /// </summary>
    void Dispose( Boolean disposing ) {
      if( Disposed )
        return;

      if( disposing ) {
        Close();
        Port.Dispose();
      }

      Disposed = true;
    }

    /// <summary>
    /// Builds a port with 8 data bits, no parity, one stop bit, 100 ms read and write timeouts and
    /// DTR enabled. It does not open the port.
    /// </summary>
    public static SerialPort CreateSerialPort( string portName, int baud = 115200 ) {
      if( portName == null )
        throw new ArgumentNullException( nameof(portName), "[NullGuard] portName is null." );

      var port = new SerialPort( portName, baud, Parity.None, 8, StopBits.One ) {
        WriteTimeout = 100,
        ReadTimeout = 100,
        DtrEnable = true
      };

      return port ?? throw new InvalidOperationException( "[NullGuard] Return value of method 'System.IO.Ports.SerialPort Serial.SimpleSerialPort::CreateSerialPort(System.String,System.Int32)' is null." );
    }

    /// <summary>
    /// A null name throws on every system. On Windows the regex only needs a whole-word "COMn"
    /// somewhere in the string, but the number is then parsed from everything after the first three
    /// characters. For example, "COM7" parses 7 and passes, "COM999" parses 999 and fails the 1 to
    /// 256 range check, and "XCOM7" matches the regex but fails to parse "M7".
    /// </summary>
    public static Boolean IsValidPortName( String portName ) {
      if( portName == null )
        throw new ArgumentNullException( nameof(portName), "[NullGuard] portName is null." );
      if( OS.IsWindows() ) {
        if( String.IsNullOrWhiteSpace( portName ) )
          return false;

        var regex = new Regex( @"\bCOM\d{1,3}\b", RegexOptions.IgnoreCase );
        if( !regex.IsMatch( portName ) )
          return false;

        if( !Int32.TryParse( portName.Substring( 3 , portName.Length - 3) , out var portNumber ) )
          return false;

        if( portNumber < 1 || portNumber > 256 )
          return false;

        return true;
      }
      else if( OS.IsLinux() ) {
        return true;
      }

      return true;
    }

    /// <summary>
    /// Discards both buffers right after opening so data queued before Open is not returned.
    /// IOException becomes an OpenPortFailedException of kind Exception, and
    /// UnauthorizedAccessException becomes one of kind AccessDenied.
    /// </summary>
    public void Open() {
      ThrowIfDisposed();
      Log.Debug( "Opening port " + PortName, nameof(Open) );
      try {
        Port.Open();
        Log.Debug( "Successfully opened " + PortName, nameof( Open ) );
        Flush();
      }
      catch( IOException e ) {
        Log.Debug( "Failed to open " + PortName, e, nameof(Open), 213 );
        throw new OpenPortFailedException( PortName , OpenPortFailedExceptionType.Exception , e );
      }
      catch( UnauthorizedAccessException e ) {
        Log.Debug( "Failed to open " + PortName, e, nameof(Open), 219 );
        throw new OpenPortFailedException( PortName , OpenPortFailedExceptionType.AccessDenied , e );
      }
    }

    /// <summary>
    /// Does nothing if the object is disposed or the port is already closed. An IOException while
    /// closing is ignored.
    /// </summary>
    public void Close() {
      if( Disposed )
        return;
      if( !IsOpen )
        return;

      try {
        Port.Close();
      }
      catch( IOException ) {
      }
    }

    /// <summary>
    /// Output is discarded before input. After a failure, ThrowIfClosed throws PortClosedException
    /// if the port has closed; otherwise the error is only logged and the method returns normally.
    /// </summary>
    public void Flush() {
      ThrowIfDisposed();
      ThrowIfClosed();

      try {
        Port.DiscardOutBuffer();
        Port.DiscardInBuffer();
        Log.Debug( "Port flushed", PortName );
      }
      catch( IOException e ) {
        Log.Error( e, nameof(Flush), 255 );
        ThrowIfClosed();
      }
      catch( InvalidOperationException e ) {
        Log.Error( e, nameof(Flush), 260 );
        ThrowIfClosed();
      }
    }

    /// <summary>
    /// On an IO, invalid-operation or timeout failure, a port that has closed is reported as
    /// PortClosedException. Only if the port is still open is the error wrapped in
    /// SerialWriteException. Any other exception is logged and rethrown unchanged.
    /// </summary>
    public void Write( Byte [] bytes ) {
      if( bytes == null )
        throw new ArgumentNullException( nameof(bytes) );

      ThrowIfDisposed();
      ThrowIfClosed();

      try {
        Port.Write( bytes , 0 , bytes.Length );
      }
      catch( IOException e ) {
        Log.Error( "Write failed", e, nameof(Write), 277 );
        ThrowIfClosed();
        Log.Fatal( "Write failed but port is still open?", e, nameof(Write), 279 );
        throw new SerialWriteException( "Failed to write to port " + PortName , e );
      }
      catch( InvalidOperationException e ) {
        Log.Error( "Write failed" , e , nameof( Write ) , 284 );
        ThrowIfClosed();
        Log.Fatal( "Write failed but port is still open?" , e , nameof( Write ) , 286 );
        throw new SerialWriteException( "Failed to write to port " + PortName , e );
      }
      catch( TimeoutException e ) {
        Log.Error( "Write failed" , e , nameof( Write ) , 291 );
        ThrowIfClosed();
        Log.Fatal( "Write failed but port is still open?" , e , nameof( Write ) , 293 );
        throw new SerialWriteException( "Failed to write to port " + PortName , e );
      }
      catch( Exception e ) {
        Log.Fatal( e, nameof(Write), 298 );
        throw;
      }
    }

    /// <summary>
    /// Polls BytesToRead until data arrives or ReadTimeout milliseconds pass. It spins freely for
    /// the first 5 ms and sleeps 1 ms per loop after that.
    /// </summary>
    public Byte[] Read() {
      ThrowIfDisposed();
      ThrowIfClosed();

      var sw = Stopwatch.StartNew();
      try {
        do {
          int available = Port.BytesToRead;
          if( available > 0 ) {
            // The count was sampled before this short spin, so bytes arriving during it stay
            // queued for the next call.
            Thread.SpinWait( 1000 );
            var bytes = new Byte [available];
            int read = Port.Read( bytes , 0 , available );
            // Trims the array to what Read actually returned. For example, 12 bytes reported and
            // 10 read gives a 10-byte result.
            Array.Resize( ref bytes , read );
            return bytes ?? throw new InvalidOperationException( "[NullGuard] Return value of method 'System.Byte[] Serial.SimpleSerialPort::Read()' is null." );
          }
          if( sw.ElapsedMilliseconds >= 5 )
            Thread.Sleep( 1 );
        }
        while( ReadTimeout < 0 || sw.ElapsedMilliseconds < ReadTimeout );

        // Caught by the TimeoutException handler below and rethrown as SerialReadException. With
        // the default 100 ms timeout this happens after about 100 ms with no data.
        throw new TimeoutException( "Received no data." );
      }
      catch( IOException e ) {
        Log.Error( "Read failed" , e , nameof(Read) , 327 );
        throw new SerialReadException( "Read failed." , e );
      }
      catch( InvalidOperationException e ) {
        Log.Error( "Port was closed when trying to read." , e , nameof(Read) , 333 );
        ThrowIfClosed();
        throw new SerialReadException( "Read failed." , e );
      }
      catch( TimeoutException e ) {
        Log.Error( "Read failed" , e , nameof(Read) , 339 );
        throw new SerialReadException( "Read timed out." , e );
      }
    }

    /// <summary>
    /// Delegates directly to the port. Unlike the parameterless Read, a timeout here is rethrown as
    /// TimeoutException, not wrapped.
    /// </summary>
    public Int32 Read( Byte [] buffer , Int32 offset , Int32 count ) {
      if( buffer == null )
        throw new ArgumentNullException( nameof(buffer) );

      ThrowIfDisposed();
      ThrowIfClosed();

      try {
        return Port.Read( buffer , offset , count );
      }
      catch( IOException e ) {
        Log.Error( "Read failed." , e , nameof(Read) , 356 );
        throw new SerialReadException( "Read failed." , e );
      }
      catch( InvalidOperationException e ) {
        Log.Error( "Port was closed when trying to read." , e , nameof(Read) , 362 );
        ThrowIfClosed();
        throw new SerialReadException( "Read failed." , e );
      }
      catch( TimeoutException e ) {
        Log.Error( "Read timed out." , e , nameof(Read) , 368 );
        throw;
      }
    }

    /// <summary>
    /// Blocks up to ReadTimeout for one byte. A timeout propagates as TimeoutException, and other
    /// failures follow the same mapping as the buffer Read.
    /// </summary>
    public Int32 ReadByte() {
      ThrowIfDisposed();
      ThrowIfClosed();
      try {
        return Port.ReadByte();
      }
      catch( IOException e ) {
        Log.Error( "Failed to read byte." , e , nameof(ReadByte) , 384 );
        throw new SerialReadException( "Read failed." , e );
      }
      catch( InvalidOperationException e ) {
        Log.Error( "Port was closed when trying to read." , e , nameof(ReadByte) , 390 );
        ThrowIfClosed();
        throw new SerialReadException( "Read failed." , e );
      }
      catch( TimeoutException e ) {
        Log.Error( "Failed to read byte." , e , nameof(ReadByte) , 397 );
        throw;
      }
    }

    /// <summary>
    /// Checks disposal first, so a disposed object reports ObjectDisposedException rather than
    /// PortClosedException.
    /// </summary>
    public void ThrowIfClosed() {
      ThrowIfDisposed();
      if( !IsOpen ) {
        throw new PortClosedException();
      }
    }

    /// <summary>
    /// Logs as fatal before throwing so the misuse is recorded even if the caller swallows the
    /// exception.
    /// </summary>
    public void ThrowIfDisposed() {
      if( !Disposed )
        return;
      Log.Fatal( "Something tried to use the object after it was disposed.", nameof(ThrowIfDisposed) );
      throw new ObjectDisposedException( GetType().FullName );
    }
  }
}
