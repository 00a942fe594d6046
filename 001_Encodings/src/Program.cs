// Initializes the console, then converts from command-line arguments or, without any, runs the
// interactive loop.
if (!await ConsoleCommon.InitializeConsoleApp(args))
    return;

if (args.Length > 0)
    await MainModule.ConvertAsync(args);
else
    await ConsoleCommon.ConsoleLoop();
