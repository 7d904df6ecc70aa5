/*
 * Checks that each IPC message type survives a round trip through GetBytes and IpcMessage.Decode,
 * and that malformed bytes raise IpcMessageDecodeException. Messages yields one instance of each
 * message type for the theory to encode and decode. The sender is not part of the bytes: Decode
 * takes a new sender and attaches it to the rebuilt message. A separate test reads the typed
 * fields of a decoded install request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Messages;
using Xunit;

namespace Amazon.Fuel.Common.Tests
{
    public class IpcMessageTests
    {
        private static readonly ProductId Product = new ProductId("amzn1.adg.product.game");

        public static IEnumerable<object[]> Messages()
        {
            var sender = new object();
            yield return new object[] { new IpcGameInstallUpdateRequest(sender, Product, "/games/game", true, false) };
            yield return new object[] { new IpcCancelGameInstallUpdateRequest(sender, Product) };
            yield return new object[] { new IpcTerminate(sender) };
            yield return new object[] { new IpcTerminateAck(sender) };
            // default(...) gives the enum's zero value, so these cases don't depend on any named
            // member of the result enum.
            yield return new object[] { new IpcCancelGameInstallUpdateSucceeded(sender, Product, default(ECancelInstallUpdateProductResult)) };
            yield return new object[] { new IpcCancelGameInstallUpdateFailed(sender, Product, default(ECancelInstallUpdateProductResult)) };
            yield return new object[] { new IpcGameInstallUpdateStarted(sender, Product, true) };
            yield return new object[] { new IpcGameInstallUpdateStateUpdate(sender, IpcGameInstallUpdateStateUpdate.EState.Verifying, Product, true) };
            yield return new object[] { new IpcGameInstallUpdateProgressUpdate(sender, 10, 20, 30, 40, true, Product, false) };
            yield return new object[] { new IpcGameInstallUpdateComplete(sender, EInstallUpdateProductResult.NotEnoughDiskSpace, Product, true) };
            yield return new object[] { new IpcLog(sender, IpcLog.ELogType.Warn, "disk is slow") };
            yield return new object[] { new IpcCreateGamesLibraryPrimaryPath(sender) };
            yield return new object[] { new IpcCreateGamesLibraryPrimaryPathComplete(sender, IpcCreateGamesLibraryPrimaryPathComplete.EResult.Failure_NoAccess) };
            yield return new object[] { new IpcEnsureInitialRequirements(sender) };
            yield return new object[] { new IpcEnsureInitialRequirementsComplete(sender, IpcEnsureInitialRequirementsComplete.EResult.Timeout) };
            yield return new object[] { new IpcInstallPrereqs(sender, "manifest.proto", "/games/game") };
            yield return new object[] { new IpcInstallPrereqsComplete(sender, IpcInstallPrereqsComplete.EResult.Failure_FileCorrupt) };
            yield return new object[] { new IpcRegisterUninstaller(sender, "amzn1.adg.product.game") };
            yield return new object[] { new IpcRegisterUninstallerComplete(sender, IpcRegisterUninstallerComplete.EResult.Failure_NoEntitlement) };
        }

        [Theory]
        [MemberData(nameof(Messages))]
        public void EveryMessageDecodesToItsOwnTypeAndFields(IpcMessage message)
        {
            var newSender = new object();
            var decoded = IpcMessage.Decode(newSender, message.GetBytes());

            // The exact runtime type must come back; a base type or a different subclass fails.
            Assert.IsType(message.GetType(), decoded);
            // The sender is taken from the Decode argument, not from the bytes, so the decoded
            // message carries the new object.
            Assert.Same(newSender, decoded.Sender);
            // Comparing the JSON form checks every serialized field at once, without listing each
            // type's properties.
            Assert.Equal(message.JsonData, decoded.JsonData);
        }

        [Fact]
        public void DecodedRequestKeepsItsValues()
        {
            var decoded = (IpcGameInstallUpdateRequest)IpcMessage.Decode(this,
                new IpcGameInstallUpdateRequest(this, Product, "/games/game", true, false).GetBytes());
            Assert.Equal(Product, decoded.ProductId);
            // Both Equals and the == operator must treat the decoded id as equal to the original.
            Assert.True(decoded.ProductId == Product);
            Assert.Equal("/games/game", decoded.InstallationDirectory);
            // The two flags decode in constructor order: the first true is CreateDesktopShortcut
            // and the second, false, is IsUpdate.
            Assert.True(decoded.CreateDesktopShortcut);
            Assert.False(decoded.IsUpdate);
        }

        [Theory]
        [InlineData("")]
        [InlineData("not json")]
        [InlineData("{\"object\":{}}")]
        [InlineData("{\"reflected_type\":\"System.String, mscorlib\",\"object\":\"\\\"text\\\"\"}")]
        [InlineData("{\"reflected_type\":\"No.Such.Type, Nowhere\",\"object\":{}}")]
        [InlineData("{\"reflected_type\":\"Amazon.Fuel.Common.Messages.IpcTerminate, Amazon.Fuel.Common\",\"object\":\"null\"}")]
        public void BadBytesThrowDecodeException(string text)
        {
            Assert.Throws<IpcMessageDecodeException>(() => IpcMessage.Decode(this, Encoding.UTF8.GetBytes(text)));
        }
    }
}
