/*
 * Implements the dispose pattern for CPersonalityToViewModel, so an explicit Dispose call releases
 * the XML parser.
 */
namespace RPM2_ViewModel
{
  
  public partial class CPersonalityToViewModel : System.IDisposable
  {
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseXmlParser();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Cleanup already ran, so the runtime is told to skip any finalizer for this object.
            System.GC.SuppressFinalize(this);
        }

    }
}
