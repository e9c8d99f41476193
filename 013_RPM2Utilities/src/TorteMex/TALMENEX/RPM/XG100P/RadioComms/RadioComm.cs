using System;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Reflection;
using System.Resources;

namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    // All compression/decompression requests are performed by calling this class.
    public static class GZipController
    {
        // Compression/Decompression arguments.
        private const string SWITCH_COMPRESS = "/compress";
        /// <summary>
        /// Each mode switch is followed by the quoted source path and then the quoted destination
        /// path, in that order.
        /// </summary>
        private const string SWITCH_DECOMPRESS = "/decompress";

        // Timeout in milliseconds to be used when executing the support utility.
        private static int s_timeout = 30000;

        // GZip assembly name
        private static string s_assemblyFileName = "fc.exe";

        // The ResourceManager.
        private static ResourceManager s_resourceManager = RPM2_Utilities.Properties.Resources.ResourceManager;

        /// <summary>
        /// Gets the ResourceManager associated with this class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return s_resourceManager; }
        }

        /// <summary>
        /// Gets or sets the timeout in milliseconds to be used when executing the support utility.
        /// </summary>
        public static int Timeout
        {
            // Passed unchanged to WaitForExit, so a new value applies from the next request
            // onwards.
            get { return s_timeout; }
            set { s_timeout = value; }
        }

        /// <summary>
        /// Gets or sets the file name for the support file.
        /// </summary>
        public static string AssemblyFileName
        {
            get { return s_assemblyFileName; }
            // Combined with the directory of this assembly, not the current working directory.
            set { s_assemblyFileName = value; }
        }

        /// <summary>
        /// Compresses/Decompresses a file using the support utility named by AssemblyFileName.
        /// </summary>
        /// <param name="compressionMode">Mode of compression or decompression to use on source file.</param>
        /// <param name="sourceFile">Source file to compress/decompress.</param>
        /// <param name="destinationFile">Destination file for compressed/decompressed data.</param>
        public static void GZipFile( CompressionMode compressionMode, string sourceFile, string destinationFile )
        {
            // Empty paths are not rejected here; they reach the utility as an empty quoted
            // argument.
            if ( sourceFile == null )
                throw new ArgumentNullException( "sourceFile" );

            if ( destinationFile == null )
                throw new ArgumentNullException( "destinationFile" );
            
            // Get the GZipController assembly name, this is also the name of the file being used for data transfer.
            // To avoid potential troubles getting the application directory through relative paths, just build a fullname path from
            // the location of this very GZipController assembly.
            string gzipAssemblyNameAndPath = Path.Combine( new FileInfo( Assembly.GetExecutingAssembly().Location ).Directory.FullName, AssemblyFileName );
            
            // If the GZipController support assembly doesn't exist, we cannot continue with this request.
            if ( !File.Exists( gzipAssemblyNameAndPath ) )
                throw new FileNotFoundException( string.Format( ResourceManager.GetString("GZipController_UtilityNotFound"), AssemblyFileName ) );

            // Format command line switches.
            string arguments = string.Empty;

            // Enum values other than Compress and Decompress are rejected before any process is
            // started.
            if ( compressionMode == CompressionMode.Compress )
                arguments += SWITCH_COMPRESS;
            else if ( compressionMode == CompressionMode.Decompress )
                arguments += SWITCH_DECOMPRESS;
            else
                throw new ArgumentException( "compressionMode" );

            // Each path is quoted on its own so spaces do not split it, e.g. /compress "C:\My
            // Files\a.bin" "C:\out\a.gz".
            arguments = arguments + " " + QuoteArgument( sourceFile ) + " " + QuoteArgument( destinationFile );

            // Setup GZipController to run silently from the utility directory.
            Process gZipController = new Process();
            gZipController.StartInfo.FileName = gzipAssemblyNameAndPath;
            gZipController.StartInfo.Arguments = arguments;
            gZipController.StartInfo.CreateNoWindow = true;
            // Shell execution must be off for CreateNoWindow to take effect and for the utility to
            // be started directly from its full path.
            gZipController.StartInfo.UseShellExecute = false;

            // Launch the compression!
            gZipController.Start();

            // Wait for it to complete, but abort when timeout has expired.
            if ( !gZipController.WaitForExit( s_timeout ) )
            {
                // The utility is stopped so it does not keep running after the caller has been
                // given a timeout.
                gZipController.Kill();
                throw new TimeoutException( ResourceManager.GetString("GZipController_Timeout") );
            }

            // Throw exceptions from ERRORLEVEL.
            switch ( gZipController.ExitCode )
            {
                case  1:    throw new BadNumberOfArgumentsException();
                case  2:    throw new ArgumentException( ResourceManager.GetString("GZipController_InvalidArgument"), "compressMode" );
                case  3:    throw new SourceFileNotFoundException( sourceFile );
                case  4:    throw new SourceFileSecurityException( sourceFile );
                case  5:    throw new GeneralSourceFileException( sourceFile );
                case  6:    throw new DestinationFileSecurityException( destinationFile );
                case  7:    throw new GeneralDestinationFileException( destinationFile );
                case  8:
                default:    throw new Exception( ResourceManager.GetString("GZipController_GeneralError") );
                case  0:    return;
            }
        }

        // Wraps a value in quotes so that it is passed to the utility as a single argument.
        private static string QuoteArgument( string value )
        {
            // Follows Windows command-line parsing, where backslashes are literal unless they
            // precede a quote. For example, a\"b becomes "a\\\"b" and C:\dir\ becomes "C:\dir\\".
            StringBuilder quoted = new StringBuilder( "\"" );
            int backslashes = 0;

            foreach ( char ch in value )
            {
                if ( ch == '\\' )
                {
                    backslashes++;
                    continue;
                }

                // A run of n backslashes before a quote becomes 2n+1 backslashes, so the quote
                // stays literal. Elsewhere the run is copied unchanged.
                if ( ch == '"' )
                    quoted.Append( '\\', backslashes * 2 + 1 );
                else
                    quoted.Append( '\\', backslashes );

                // The run has been written out, so counting starts again for the next backslash
                // sequence.
                backslashes = 0;
                quoted.Append( ch );
            }

            // Trailing backslashes sit before the closing quote, so they are doubled to keep that
            // quote from being escaped.
            quoted.Append( '\\', backslashes * 2 );
            quoted.Append( '"' );
            return quoted.ToString();
        }
    }

    /// <summary>
    /// The GZip process reported a bad number of arguments.
    /// </summary>
    public class BadNumberOfArgumentsException : Exception
    {
        public BadNumberOfArgumentsException()
            : base( GZipController.ResourceManager.GetString("BadNumberOfArgumentsException") )
        {
        }
    }

    /// <summary>
    /// GZip was Handed a File It Cannot Open (It Might Actually be a folder or a file from which we are not able to read].
    /// </summary>
    public class SourceFileNotFoundException : FileException
    {
        public SourceFileNotFoundException( string filePath )
            : base( GZipController.ResourceManager.GetString("SourceFileNotFoundException"), filePath )
        {
        }
    }

    /// <summary>
    /// A security exception was encountered attempting to access specified file.
    /// This can Occur if the User Does Not have Read Permissions for the Requested File.
    /// </summary>
    public class SourceFileSecurityException : FileException
    {
        public SourceFileSecurityException( string filePath )
            : base( GZipController.ResourceManager.GetString("SourceFileSecurityException"), filePath )
        {
        }
    }

    /// <summary>
    /// A security exception was encountered attempting to access specified file.
    /// This can Occur if the User Does Not have Write Permissions for the Requested File.
    /// </summary>
    public class DestinationFileSecurityException : FileException
    {
        public DestinationFileSecurityException( string filePath )
            : base( GZipController.ResourceManager.GetString("DestinationFileSecurityException"), filePath )
        {
        }
    }

    /// <summary>
    /// A General source file exception was encountered during GZip processing.
    /// </summary>
    public class GeneralSourceFileException : FileException
    {
        public GeneralSourceFileException( string filePath )
            : base( GZipController.ResourceManager.GetString("GeneralSourceFileException"), filePath )
        {
        }
    }

    /// <summary>
    /// A General destination file exception was encountered during GZip processing.
    /// </summary>
    public class GeneralDestinationFileException : FileException
    {
        public GeneralDestinationFileException( string filePath )
            : base( GZipController.ResourceManager.GetString("GeneralDestinationFileException"), filePath )
        {
        }
    }

    /// <summary>
    /// Base for the per-file errors, keeping the path that was passed to the utility so callers can
    /// report it.
    /// </summary>
    public class FileException : Exception
    {
        // File path.
        private string m_filePath;

        public FileException( string message, string filePath )
            : base( message )
        {
            m_filePath = filePath;
        }

        public string FilePath
        {
            get { return m_filePath; }
        }

        public string FileName
        {
            // Only the last path segment is returned. A path ending in a separator gives an empty
            // string.
            get { return Path.GetFileName( m_filePath ); }
        }
    }
}
