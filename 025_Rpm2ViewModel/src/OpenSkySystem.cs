using System;
using System.Windows;
using System.Yaml.Serialization;
using System.Reflection;
using RPM2_Model;
using RPM2_Utilities;
using ManagedRadioConn;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class OpenSkySystem : BaseSystem
    {
        private OpenSkySystemModel _currentOpenSkySystemModel;

        public OpenSkySystem(SystemModel system)
            : base(system)
        {

        }

        // Add new system to Data Model and return a reference to the OpenSky Construct
        public OpenSkySystem()
            : base()
        {
            // Adds a new system of kind "OPSY" to the current personality as soon as this object
            // is built; the parameterless constructor is only for new systems.
            OpenSkySystemModel newModel = CurrentPersonalityModel.AddSystem<OpenSkySystemModel>("OPSY", false);
            _currentOpenSkySystemModel = newModel;

            // Nullify for New Personality behavior
            newModel.CurrentPersonalityModel = null;

            // Set Current Element
            CurrentSystemModel = _currentOpenSkySystemModel;

            CurrentElement = _currentOpenSkySystemModel;

            // The Type tag matches the model kind added above.
            Type = SystemType.OPENSKYSYS;
        }

        private void ReleaseResources()
        {

        }

        // Serialization methods and properties
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVAName
        {
            get
            {
                // Always empty, and kept out of YAML output by the attribute above.
                return "";
            }
        }

        // Accessor methods
        public OpenSkySystemModel CurrentOpenSkySystemModel { get { return _currentOpenSkySystemModel; } }

        // Cleanup
        protected override void Dispose(bool disposing)
        {
            // When disposing, ReleaseResources runs first and the finally block makes sure the base cleanup
            // still runs if it throws. When finalizing, only the base cleanup runs.
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }
    }

}
