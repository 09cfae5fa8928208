using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

namespace QRmakerProLib
{
    //
    //Handles advising and unadvising connection points for sinks
    //
    internal sealed partial class _DQRmakerProEvents_EventProvider :
        _DQRmakerProEvents_Event,
        IDisposable
    {
        //Connection point container for the connections
        private IConnectionPointContainer m_ConnectionPointContainer;

        //List of all currently advised sinks.  Keeps track of 
        //advise/unadvise connections
        private ArrayList m_aEventSinkHelpers;

        //The connection point that manages connections to our outgoing interface
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Connects to the control's event source; nothing in this class calls it, so the
        /// connection point and sink list stay null until it runs.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            // Interface id of the outgoing event interface that the connection point is looked up
            // by.
            Guid eventsGuid = new Guid("26AEC824-A641-11D4-9673-00C04FCB6C59");

            // A failing HRESULT throws here, before the sink list is created.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out pCP);
            m_ConnectionPoint = (IConnectionPoint) pCP;
            m_aEventSinkHelpers = new ArrayList();
        }


        //Constructor
        public _DQRmakerProEvents_EventProvider(object obj)
        {
            //Get the connection point container from the object passed in
            m_ConnectionPointContainer = (IConnectionPointContainer) obj;
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
