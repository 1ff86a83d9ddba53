namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Identifies the skin used for the appearance of the application
    /// </summary>
    public enum AppearanceSkinKey
    {
        /// <summary>
        /// OblaLio 2007 Silver
        /// </summary>
        OblaLio2007Silver,
        /// <summary>
        /// OblaLio 2007 Blue
        /// </summary>
        OblaLio2007Blue,
        /// <summary>
        /// OblaLio 2007 Black
        /// </summary>
        OblaLio2007Black,
        /// <summary>
        /// OblaLio 2012 Silver
        /// </summary>
        OblaLio2012Silver,
        /// <summary>
        /// OblaLio 2012 Blue
        /// </summary>
        OblaLio2012Blue,
        /// <summary>
        /// OblaLio 2012 Black
        /// </summary>
        OblaLio2012Black,
        /// <summary>
        /// OblaLio 2015 Blue
        /// </summary>
        OblaLio2015Blue,
        /// <summary>
        /// OblaLio 2015 Purple
        /// </summary>
        OblaLio2015Purple,
        /// <summary>
        /// OblaLio 2015 Dark Gray
        /// </summary>
        OblaLio2015DarkGray,
        /// <summary>
        /// OblaLio 2015 Charcoal
        /// </summary>
        OblaLio2015Charcoal,
        /// <summary>
        /// OblaLio 2015 Faded Blue
        /// </summary>
        OblaLio2015FadedBlue,
        /// <summary>
        /// OblaLio 2016 Blue
        /// </summary>
        OblaLio2016Blue,
        /// <summary>
        /// OblaLio 2016 Purple
        /// </summary>
        OblaLio2016Purple,
        /// <summary>
        /// OblaLio 2016 Dark Gray
        /// </summary>
        OblaLio2016DarkGray,
        /// <summary>
        /// OblaLio 2016 Charcoal
        /// </summary>
        OblaLio2016Charcoal,
        /// <summary>
        /// OblaLio 2016 Faded Blue
        /// </summary>
        OblaLio2016FadedBlue,
        /// <summary>
        /// Mimimal
        /// </summary>
        Minimal,
        /// <summary>
        /// OblaLio 2018 Blue
        /// </summary>
        OblaLio2018Blue,
        /// <summary>
        /// OblaLio 2018 Purple
        /// </summary>
        OblaLio2018Purple,
        /// <summary>
        /// OblaLio 2018 Dark Gray
        /// </summary>
        OblaLio2018DarkGray,
        /// <summary>
        /// OblaLio 2018 Charcoal
        /// </summary>
        OblaLio2018Charcoal,
        /// <summary>
        /// OblaLio 2018 Faded Blue
        /// </summary>
        OblaLio2018FadedBlue,
        /// <summary>
        /// Special Results
        /// </summary>
        SpecialResults,
        /// <summary>
        /// No skin chosen: the value a skinned control holds until its skin is set (no skin's style applies)
        /// </summary>
        Default,
        /// <summary>
        /// Minimal (glass): the name the skin definitions give the minimal skin
        /// </summary>
        MinimalGlass = Minimal,
        // The cockpit themes, after the skins above.
        Light = Default + 1,
        Medium,
        Dark,
        MediumLight,
        MediumDark,
    }
}
