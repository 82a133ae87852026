namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Gives access to Add-In objects from their native counterparts or their ids
    /// </summary>
    public static class AddIn
    {
        internal static IAddInMarshaller _sNativeAddinMarshaller;

        /// <summary>
        /// Gets the Add-In object that wraps the given native object
        /// </summary>
        public static T FromNative<T>(object comObject) where T : class
        {
            if (_sNativeAddinMarshaller != null)
                return _sNativeAddinMarshaller.FromNative(comObject, typeof(T)) as T;
            return default(T);
        }

        /// <summary>
        /// Gets the Add-In object with the given id
        /// </summary>
        public static T FromID<T>(string id) where T : class
        {
            if (_sNativeAddinMarshaller != null)
                return _sNativeAddinMarshaller.FromID(id, typeof(T)) as T;
            return default(T);
        }
    }
}
