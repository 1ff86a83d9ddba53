/*
 * Lists versions as explicit numbers that rise with each version, so comparing values orders them;
 * MostRecent is 2021, above V2020.
 */
namespace OblaLio
{
    public enum SketchUpVersion
    {
        V30 = 3,
        V40 = 4,
        V50 = 5,
        V60 = 6,
        V70 = 7,
        V80 = 8,
        V2013 = 2013,
        V2014 = 2014,
        V2015 = 2015,
        V2016 = 2016,
        V2017 = 2017,
        V2018 = 2018,
        V2019 = 2019,
        V2020 = 2020,
        MostRecent = 2021
    }
}
