/*
 * Connects to the EMDK barcode scanner and forwards each decoded barcode through ScanEvent and
 * problems through Status. The constructor requests an EMDKManager with this object as listener.
 * Once OnOpened delivers the manager, InitScanner fetches the default scanner, subscribes to its
 * events, sets the hard trigger and enables it. Reading is re-armed from scanner_Status whenever
 * the scanner reports Idle. Dispose and ScannerNeuStart tear down in the same order: release the
 * scanner via DeInitScanner, drop the barcode manager reference, then release the EMDK manager.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Java.Lang;
using ZennoNor.KOST;
using Symbol.XamarinEMDK;
using Symbol.XamarinEMDK.Barcode;
using static Symbol.XamarinEMDK.Barcode.Scanner;
using static Symbol.XamarinEMDK.EMDKManager;

namespace ZennoNor
{
    class ZebraScanner : Java.Lang.Object, EMDKManager.IEMDKListener
    {
        /// <summary>
        /// Every Status call in this class passes "E" as the first argument together with a
        /// localized message.
        /// </summary>
        public delegate void StatusHandler(string statusart,string Statustext);
        public delegate void ScanHandler(string Barcode);
        public StatusHandler Status;
        public ScanHandler ScanEvent;

        EMDKManager emdkManager;
        BarcodeManager barcodeManager;
        Scanner scanner;
        /// <summary>
        /// True only means the last GetEMDKManager request succeeded; the manager itself arrives
        /// later through OnOpened.
        /// </summary>
        public bool ZebraManager { get; set; }

        public ZebraScanner()
        {
            EMDKResults results = EMDKManager.GetEMDKManager(Application.Context, this);

            if (results.StatusCode != EMDKResults.STATUS_CODE.Success)
            {
                ZebraManager = false;
                return;
            }
            ZebraManager = true;
        }

        /// <summary>
        /// The scanner is released before the EMDK manager it was obtained from.
        /// </summary>
        public void Dispose()
        {
            DeInitScanner();
            if (barcodeManager != null)
            {
                barcodeManager = null;
            }
            if (emdkManager != null)
            {
                emdkManager.Release();
                emdkManager = null;
            }
        }

        /// <summary>
        /// Drops the barcode manager and releases the EMDK manager; the scanner field is not
        /// touched here.
        /// </summary>
        public void OnClosed()
        {
            if (emdkManager != null)
            {
                if (barcodeManager != null)
                {
                    barcodeManager = null;
                }
                emdkManager.Release();
                emdkManager = null;
            }
        }

        public void OnOpened(EMDKManager p0)
        {

            emdkManager = p0;

            InitScanner();
        }

        /// <summary>
        /// Performs the same teardown as Dispose, then requests a new EMDK manager and reports a
        /// failure through Status. InitScanner only acts once a manager has been stored, which
        /// OnOpened does and which also calls InitScanner.
        /// </summary>
        public void ScannerNeuStart()
        {
            DeInitScanner();
            if (barcodeManager != null)
            {
                barcodeManager = null;
            }
            if (emdkManager != null)
            {
                emdkManager.Release();
                emdkManager = null;
            }

            EMDKResults results = EMDKManager.GetEMDKManager(Application.Context, this);

            if (results.StatusCode != EMDKResults.STATUS_CODE.Success)
            {
                ZebraManager = false;
                 Status?.Invoke("E", KostData.myRes.GetText(Resource.String.ScannerStartfehler) + results.StatusString);
                return;
            }

            InitScanner();
            StarteScanner();
            ZebraManager = true;
        }
        public void StarteScanner()
        {
        }

        /// <summary>
        /// Cancels a pending read and unsubscribes, but leaves the scanner enabled and referenced;
        /// a ScannerException is reported through Status.
        /// </summary>
        public void StoppeScanner()
        {
            if (scanner != null)
            {
                try
                {
                    scanner.CancelRead();
                    scanner.Data -= scanner_Data;
                    scanner.Status -= scanner_Status;
                }
                catch (ScannerException e)
                {
                    Status?.Invoke("E", KostData.myRes.GetText(Resource.String.Scanfehler) + e.Message);
                }
            }
        }

        public void InitScanner()
        {
            // The barcodeManager == null guard prevents a second initialisation; DeInitScanner
            // leaves barcodeManager set, so re-initialising needs the reference cleared as Dispose
            // and ScannerNeuStart do.
            if ((emdkManager != null) && (barcodeManager == null))
            {
                try
                {
                    barcodeManager = (BarcodeManager)emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);
                    scanner = barcodeManager.GetDevice(BarcodeManager.DeviceIdentifier.Default);
                    if (scanner != null)
                    {
                        scanner.Data += scanner_Data;
                        scanner.Status += scanner_Status;
                        // Reads are started by the physical trigger; the actual Read call comes
                        // from scanner_Status when Idle is reported.
                        scanner.TriggerType = Scanner.TriggerTypes.Hard;
                        scanner.Enable();
                    }
                    else
                    {
                        Status?.Invoke("E", KostData.myRes.GetText(Resource.String.ZebraScannerNotInit));
                    }
                }
                catch (ScannerException e)
                {
                    Status?.Invoke("E", KostData.myRes.GetText(Resource.String.ZebraScannerNotActive) + e.Message);
                }
                catch (System.Exception ex)
                {
                    Status?.Invoke("E", KostData.myRes.GetText(Resource.String.ZebraScannerNotActive) + ex.Message);
                }
            }
        }

        void scanner_Status(object sender, StatusEventArgs e)
        {
            string statusStr = "";

            // Each state maps to a localized text; only the Error state and a failed Read are
            // forwarded through Status.
            StatusData.ScannerStates state = e.P0.State;
            if (state == StatusData.ScannerStates.Idle)
            {
                statusStr = KostData.myRes.GetText(Resource.String.ZScannerBereit);
                try
                {
                    // Read is issued only when enabled and no read is pending, so each Idle report
                    // arms at most one new read.
                    if (scanner.IsEnabled && !scanner.IsReadPending)
                    {
                        scanner.Read();
                    }
                }
                catch (ScannerException ex)
                {
                    statusStr = ex.Message;
                    Status?.Invoke("E", statusStr);
                }
            }
            if (state == StatusData.ScannerStates.Waiting)
            {
                statusStr = KostData.myRes.GetText(Resource.String.ZScannerBereit2);
            }
            if (state == StatusData.ScannerStates.Scanning)
            {
                 statusStr = KostData.myRes.GetText(Resource.String.ZScannerLiest);
            }
            if (state == StatusData.ScannerStates.Disabled)
            {
                statusStr = KostData.myRes.GetText(Resource.String.ZScannerInaktiv);
            }
            if (state == StatusData.ScannerStates.Error)
            {
                statusStr = KostData.myRes.GetText(Resource.String.ZScannerFehler);
                Status?.Invoke("E", statusStr);
            }
        }
        void scanner_Data(object sender, DataEventArgs e)
        {
            ScanDataCollection scanDataCollection = e.P0;

            // A null collection or an unsuccessful result is ignored. Each barcode in a successful
            // collection raises ScanEvent separately, so two codes in one decode give two calls.
            if ((scanDataCollection != null) && (scanDataCollection.Result == ScannerResults.Success))
            {
                IList<ScanDataCollection.ScanData> scanData = scanDataCollection.GetScanData();
                foreach (ScanDataCollection.ScanData data in scanData)
                {
                    ScanEvent?.Invoke(data.Data);
                }
            }
        }

        /// <summary>
        /// Order matters: stop and disable, unsubscribe, release, then clear the field so
        /// InitScanner-style checks see no scanner.
        /// </summary>
        public void DeInitScanner()
        {
            if (scanner != null)
            {
                try
                {
                    scanner.CancelRead();
                    scanner.Disable();
                }
                catch (ScannerException e)
                {
                    Status?.Invoke("E", KostData.myRes.GetText(Resource.String.Scanfehler) + e.Message);
                }
                // Unsubscribing sits outside the try so the handlers are removed even when
                // CancelRead or Disable throws.
                scanner.Data -= scanner_Data;
                scanner.Status -= scanner_Status;

                try
                {
                    scanner.Release();
                }
                catch (ScannerException e)
                {
                    Status?.Invoke("E", KostData.myRes.GetText(Resource.String.Scannerfreigabefehler) + e.Message);
                }
                scanner = null;
            }
        }
    }
}
