namespace JalmeZa.Core
{
    /// <summary>
    /// Interface para um serviço de UI, permitindo que o Core mostre diálogos sem depender do Framework.
    /// </summary>
    public interface IKUIService 
    {
        /// <summary>
        /// Mostra o diálogo de configurações principal.
        /// </summary>
        void ShowSettingsDialog();
    }
}
