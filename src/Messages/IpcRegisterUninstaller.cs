/*
 * Controller IPC request to register an uninstaller for the product whose id is passed as
 * adgProdId.
 */
namespace Amazon.Fuel.Common.Messages
{
    public class IpcRegisterUninstaller : ControllerIpcMessage
    {
        public string ProductId;
       
        public IpcRegisterUninstaller(object sender, string adgProdId) : base(sender)
        {
            ProductId = adgProdId;
        }
    }
}
