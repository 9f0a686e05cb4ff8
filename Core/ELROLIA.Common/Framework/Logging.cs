/*
 * Sets up Serilog once per process and exposes it through the Microsoft.Extensions.Logging
 * abstractions. Initialize or EnsureLoggingInitialized must run first, because it fills the shared
 * static factory and logger. Every GetLogger overload throws InvalidOperationException until then.
 * The "Dongle" and "USB" categories get their own level overrides, so packet traffic can be
 * switched on separately from the rest of the log.
 */
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Events;
using Serilog.Exceptions;
using Serilog.Exceptions.Core;
using Serilog.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace ELROLIA.Common.Framework;

public static class Logging
{
    private static ILoggerFactory? _loggerFactory;
    private static ILogger? _logger;

    public static ILoggerFactory LoggerFactory =>
        _loggerFactory ?? throw new InvalidOperationException("Logging not initialized.");

    /// <summary>
    /// Can be called repeatedly. Once logging exists, the given options are ignored, whereas
    /// Initialize would throw.
    /// </summary>
    public static void EnsureLoggingInitialized(LoggingOptions options)
    {
        if (_loggerFactory is not null)
            return;

        Initialize(options);
    }

    public static void Initialize(LoggingOptions options)
    {
        if (_loggerFactory is not null)
            throw new InvalidOperationException("Logging already initialized.");
        
         // With packet logging off, the category is raised to Fatal, so only fatal events from
         // "Dongle" pass. With it on, even Verbose events pass.
         var radioLevel = options.LogRadioPackets
            ? LogEventLevel.Verbose
            : LogEventLevel.Fatal;

        var usbLevel = options.LogUSBPackets
            ? LogEventLevel.Verbose
            : LogEventLevel.Fatal;

        var loggerC = new LoggerConfiguration()
            .MinimumLevel.Is((LogEventLevel)options.MinimumLevel)
            .MinimumLevel.Override("Dongle", radioLevel)
            .MinimumLevel.Override("USB", usbLevel)
            .Enrich.WithExceptionDetails(new DestructuringOptionsBuilder()
                .WithDefaultDestructurers().WithDestructurers([new ReactivativeUIExceptionDetailsDestructurer()]))
            .WriteTo.Console(outputTemplate: options.ConsoleLoggingTemplate, theme: options.ConsoleTheme);


        if (options.LogFile != null)
        {
            var path = Path.GetFullPath(options.LogFile);
            // The file sink accepts Verbose, but the minimum levels above still filter first. Each
            // file is capped at 1,073,741,824 bytes (1 GiB), and at most 31 files are kept.
            _ = loggerC.WriteTo.File(path,
                LogEventLevel.Verbose,
                options.FileLoggingTemplate,
                fileSizeLimitBytes: 1_073_741_824,
                retainedFileCountLimit: 31);
        }

        // Log.Logger is replaced even when options.Factory is supplied, so static Serilog calls
        // still use this configuration.
        Log.Logger = loggerC.CreateLogger();

        _loggerFactory = options.Factory ?? new SerilogLoggerFactory(Log.Logger);

        _logger = _loggerFactory.CreateLogger("Logging");

        _logger.LogDebug("Logging initialized.");
    }

    public static ILogger<T> GetLogger<T>()
    {
        // Both fields are checked because _logger is assigned after _loggerFactory inside
        // Initialize.
        if (_loggerFactory is null || _logger is null)
            throw new InvalidOperationException("Logging not initialized.");

        return _loggerFactory.CreateLogger<T>();
    }

    public static ILogger GetRadioPacketLogger()
    {
        // This category name must match the "Dongle" override in Initialize for LogRadioPackets to
        // have any effect.
        return GetLogger("Dongle");
    }

    public static ILogger GetUSBLogger()
    {
        return GetLogger("USB");
    }

    public static ILogger GetLogger(string name)
    {
        if (_loggerFactory is null || _logger is null)
            throw new InvalidOperationException("Logging not initialized.");

        return _loggerFactory.CreateLogger(name);
    }

    public static ILogger GetLogger(Type t)
    {
        if (_loggerFactory is null || _logger is null)
            throw new InvalidOperationException("Logging not initialized.");

        return _loggerFactory.CreateLogger(t);
    }
}
