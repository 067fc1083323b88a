namespace GoogleMobileAds.Api
{
    /// <summary> The Gender of the user choosing to share with your application. </summary> 
    public enum Gender
    {
        /// <summary> The gender is unknown. UNKNOWN = 0 </summary>
        Unknown,

        /// <summary> The gender is male. MALE = 1 </summary>
        Male,

        /// <summary> The gender is female. FEMALE = 2 </summary>
        Female
    }
}
