/*
 * Wraps a COM ActiveX control, identified by the CLSID in the attribute, as a Windows Forms
 * control. AxHost creates the control and calls AttachInterfaces, which casts the running object
 * to QuasaRex._UserKey and stores it in ocx. Every public method checks ocx, then passes its
 * arguments and return value through unchanged. CreateSink connects an AxUserKeyEventMulticaster
 * to the control's __UserKey connection point, so when the control calls OnDriveLeave the
 * multicaster raises the .NET OnDriveLeave event on this wrapper. DetachSink drops that connection
 * through the saved cookie.
 */
namespace AxQuasaRex {
    
    [System.Windows.Forms.AxHost.ClsidAttribute("{f6be2674-ac22-481c-83ec-6500165e9f0e}")]
    [System.ComponentModel.DefaultEventAttribute("OnDriveLeave")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxUserKey : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed interface to the running control. It stays null until AttachInterfaces succeeds,
        /// and while it is null every forwarding method throws InvalidActiveXStateException instead
        /// of calling into COM.
        /// </summary>
        private QuasaRex._UserKey ocx;
        
        /// <summary>
        /// Sink object that receives COM events; created in CreateSink.
        /// </summary>
        private AxUserKeyEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle of the connection-point advise made in CreateSink, kept so DetachSink can
        /// disconnect that same sink.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The GUID string passed to base must match the ClsidAttribute GUID, because AxHost uses
        /// it to create the COM object.
        /// </summary>
        public AxUserKey() : 
                base("f6be2674-ac22-481c-83ec-6500165e9f0e") {
        }
        
        /// <summary>
        /// Raised with this wrapper as sender and an empty EventArgs whenever the control fires
        /// OnDriveLeave.
        /// </summary>
        public event System.EventHandler OnDriveLeave;
        
        /// <summary>
        /// Returns the control's short result as is; any meaning of the value is defined by the
        /// control, not here.
        /// </summary>
        public virtual short CheckDevice() {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckDevice", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CheckDevice();
        }

        public virtual int LockPassword() {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LockPassword", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LockPassword();
        }
        
        public virtual bool UpdateData(bool vFlag) {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UpdateData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.UpdateData(vFlag);
        }
        
        public virtual bool DelFile(string vFileName) {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DelFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DelFile(vFileName);
        }
        
        public virtual bool DelField(string vFileName, string vFieldname) {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DelField", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DelField(vFileName, vFieldname);
        }
        
        public virtual bool RemoveAll() {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveAll", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RemoveAll();
        }
        
        /// <summary>
        /// Returns whatever string the control gives for the file and field pair, with no
        /// conversion or check in this wrapper.
        /// </summary>
        public virtual string ReadValue(string vFileName, string vFieldname) {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadValue(vFileName, vFieldname);
        }
        
        public virtual bool WriteValue(string vFileName, string vFieldname, string vValue) {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteValue(vFileName, vFieldname, vValue);
        }
        
        public virtual bool WriteSerialNO() {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteSerialNO", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WriteSerialNO();
        }
        
        public virtual string ReadSerialNOUser() {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadSerialNOUser", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadSerialNOUser();
        }
        
        public virtual string ReadSerialNO() {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadSerialNO", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadSerialNO();
        }
        
        public virtual int CheckUser() {

            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckUser", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CheckUser();
        }

        /// <summary>
        /// Relies on ocx having been set by AttachInterfaces, since the cookie advises the
        /// multicaster on ocx's __UserKey connection point. Any failure is caught and leaves no
        /// event connection, so OnDriveLeave never fires while the forwarding methods still work.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxUserKeyEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(QuasaRex.__UserKey));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// If CreateSink failed, cookie is null and the resulting exception is caught, so detaching
        /// does not throw.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// If GetOcx returns an object that does not implement _UserKey, the cast throws, the
        /// exception is swallowed and ocx stays null.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((QuasaRex._UserKey)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Called by the multicaster. With no subscribers the event field is null and the call does
        /// nothing.
        /// </summary>
        internal void RaiseOnOnDriveLeave(object sender, System.EventArgs e) {
            if ((this.OnDriveLeave != null)) {
                this.OnDriveLeave(sender, e);
            }
        }
    }

    /// <summary>
    /// Implements the control's event interface so COM can call into it, and turns each callback
    /// into an event on the owning wrapper.
    /// </summary>
    public class AxUserKeyEventMulticaster :  QuasaRex.__UserKey {
        
        private AxUserKey parent;

        public AxUserKeyEventMulticaster(AxUserKey parent) {
            this.parent = parent;
        }

        public virtual void OnDriveLeave() {

            System.EventArgs e = new System.EventArgs();
            // Passes the parent rather than the multicaster as sender, so handlers see the control
            // they subscribed to.
            this.parent.RaiseOnOnDriveLeave(this.parent, e);
        }
    }
}
