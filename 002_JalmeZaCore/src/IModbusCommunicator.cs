/*
 * Declares a Modbus master connection that connects and disconnects and reports its state through
 * events and getters. It also reads and writes holding registers, input registers, coils and
 * discrete inputs, and each of those calls takes a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace JalmeZa.Core
{
    public interface IModbusCommunicator
    {
        event EventHandler<bool> ConnectionStatusChanged;
        event EventHandler<string> StatusUpdated;
        Task ConnectAsync();
        Task DisconnectAsync();
        bool GetConnectionStatus();
        int GetRefreshInterval();
        ushort GetBID();
        ushort GetSID();
        string GetStatusString();
        /// <summary>
        /// Read methods return the values starting at the given address, one element per register
        /// or bit requested.
        /// </summary>
        Task<ushort[]> SafeMBM_ReadHoldingRegistersAsync(ushort baseAddress, ushort numRegisters, CancellationToken token);
        Task<ushort[]> SafeMBM_ReadInputRegistersAsync(ushort baseAddress, ushort numRegisters, CancellationToken token);
        Task<bool[]> SafeMBM_ReadCoilsAsync(ushort coilAddress, ushort numCoils, CancellationToken token);
        Task<bool[]> SafeMBM_ReadDigitalInputsAsync(ushort inputAddress, ushort numInputs, CancellationToken token);
        /// <summary>
        /// Write methods report their outcome as a bool.
        /// </summary>
        Task<bool> SafeMBM_WriteSingleCoilAsync(ushort coilAddress, bool status, CancellationToken token);
        Task<bool> SafeMBM_WriteSingleRegisterAsync(ushort regAddress, ushort value, CancellationToken token);
        Task<bool> SafeMBM_WriteMultipleRegistersAsync(ushort regAddress, ushort[] data, CancellationToken token);
    }
}
