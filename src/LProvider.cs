/*
 * Sets up the user's location for a prayer-time schedule. Coordinates come either from one device
 * location fix or from a city search, GeoNames supplies place names and zone ids, the device's
 * zone database turns zone ids into hour offsets, and a prayer-time web service supplies a year of
 * daily times. Fix drives the dialog. The location listener fills the shared location, OnlineMCW
 * and two response flags that Fix polls, and pressing Set writes the timetable and location rows
 * into the local database. Saving then starts a chain of dialogs (daylight saving, Asr,
 * notification setup) that ends at the main activity.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Locations;
using Android.OS;
using System.Json;
using System.Net.Http;
using System.Globalization;
using System.Collections.Generic;
using Android.Text;
using System;
using System.Text;
using Android.Content.Res;
using Android.Views;
using Android.Views.InputMethods;
using Android.Graphics;
using Java.Util;
using Java.Util.Concurrent;
using Android.OS.Storage;
using Android.Media;
using Android.Net;
using Environment = Android.OS.Environment;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Threading;
using System.IO;
using System.Linq;

namespace CalraNia
{
    /// <summary>
    /// Derives from Java.Lang.Object so the instance can be handed to LocationManager as a Java
    /// listener; OnLocationChanged is the only listener callback with a body. One instance serves
    /// one dialog session: the location, flags and timetable it gathers live in fields and are read
    /// by the button handlers created in Fix, so a new instance starts again from a zero location.
    /// </summary>
    public class LProvider : Java.Lang.Object, ILocationListener
    {
        /// <summary>
        /// Assigned only by IsLocationEnabled, so RequestLocation and both RemoveUpdates calls
        /// depend on IsLocationEnabled having run first on this instance; the Locate Me path in Fix
        /// keeps that order.
        /// </summary>
        LocationManager locMgr;
        /// <summary>
        /// Shared result of the current session. It starts with zero coordinates, empty strings and
        /// zero offsets, and the Fix loops and the cancel button treat a zero latitude or longitude
        /// as no fix yet. The listener fills this object field by field, while the search path
        /// replaces the whole object with the picked result.
        /// </summary>
        MyLocation location = new MyLocation(0, 0, "", "", "", "", "", "", 0, "", 0, "");

        bool LocationByNetwork;
        string DynamicString = string.Empty;
        /// <summary>
        /// Set false when a location fix arrives and true once reverse geocoding has finished,
        /// whether or not it found a place; Fix polls it to know when the name lookup is over.
        /// </summary>
        bool GetNameResponse;
        /// <summary>
        /// Same handshake for the timetable download: false at the start of OnLocationChanged, true
        /// after GetMCW returns, with or without data. Fix waits on it before offering Set.
        /// </summary>
        bool GetMCWResponse;
        /// <summary>
        /// Activity that hosts the dialogs; it supplies system services and the package name for
        /// resource URIs, and start finishes it when navigation moves on.
        /// </summary>
        Activity context;
        /// <summary>
        /// True after the last Locate Me attempt timed out. It keeps the next Fix dialog from being
        /// moved down and makes the screen 0 instruction panel visible after that press.
        /// </summary>
        bool error;
        /// <summary>
        /// 0 selects the flow that advances by itself: Fix presses its own button, Set is pressed
        /// automatically after a fix, cancel saves or moves on, and the settings dialogs chain into
        /// each other. Any other value shows the themed dialog and waits for the user.
        /// </summary>
        int ScreenID = 1;

        /// <summary>
        /// Timetable rows from GetMCW, eleven strings each, or null when the download failed; the
        /// Set branch hands it to UpdateMCW.
        /// </summary>
        List<string[]> OnlineMCW;

        /// <summary>
        /// Zone id to uppercase country name, consulted only by UpdateLocationParameters when the
        /// location carries no country. The names are spelled to match the Contains checks there;
        /// for example Asia/Karachi gives PAKISTAN, which falls in the first branch and selects
        /// method 0.
        /// </summary>
        private static readonly Dictionary<string, string> TimezoneCountries = new Dictionary<string, string>
        {
            { "Asia/Kabul", "AFGHANISTAN" },
            { "Europe/Tirane", "ALBANIA" },
            { "Africa/Algiers", "ALGERIA" },
            { "Pacific/Pago_Pago", "AMERICAN SAMOA" },
            { "Europe/Andorra", "ANDORRA" },
            { "Africa/Luanda", "ANGOLA" },
            { "America/Anguilla", "ANGUILLA" },
            { "Antarctica/Casey", "ANTARCTICA" },
            { "Antarctica/Davis", "ANTARCTICA" },
            { "Antarctica/DumontDUrville", "ANTARCTICA" },
            { "Antarctica/Mawson", "ANTARCTICA" },
            { "Antarctica/McMurdo", "ANTARCTICA" },
            { "Antarctica/Palmer", "ANTARCTICA" },
            { "Antarctica/Rothera", "ANTARCTICA" },
            { "Antarctica/Syowa", "ANTARCTICA" },
            { "Antarctica/Troll", "ANTARCTICA" },
            { "Antarctica/Vostok", "ANTARCTICA" },
            { "America/Antigua", "ANTIGUA AND BARBUDA" },
            { "America/Argentina/Buenos_Aires", "ARGENTINA" },
            { "America/Argentina/Catamarca", "ARGENTINA" },
            { "America/Argentina/Cordoba", "ARGENTINA" },
            { "America/Argentina/Jujuy", "ARGENTINA" },
            { "America/Argentina/La_Rioja", "ARGENTINA" },
            { "America/Argentina/Mendoza", "ARGENTINA" },
            { "America/Argentina/Rio_Gallegos", "ARGENTINA" },
            { "America/Argentina/Salta", "ARGENTINA" },
            { "America/Argentina/San_Juan", "ARGENTINA" },
            { "America/Argentina/San_Luis", "ARGENTINA" },
            { "America/Argentina/Tucuman", "ARGENTINA" },
            { "America/Argentina/Ushuaia", "ARGENTINA" },
            { "Asia/Yerevan", "ARMENIA" },
            { "America/Aruba", "ARUBA" },
            { "Antarctica/Macquarie", "AUSTRALIA" },
            { "Australia/Adelaide", "AUSTRALIA" },
            { "Australia/Brisbane", "AUSTRALIA" },
            { "Australia/Broken_Hill", "AUSTRALIA" },
            { "Australia/Darwin", "AUSTRALIA" },
            { "Australia/Eucla", "AUSTRALIA" },
            { "Australia/Hobart", "AUSTRALIA" },
            { "Australia/Lindeman", "AUSTRALIA" },
            { "Australia/Lord_Howe", "AUSTRALIA" },
            { "Australia/Melbourne", "AUSTRALIA" },
            { "Australia/Perth", "AUSTRALIA" },
            { "Australia/Sydney", "AUSTRALIA" },
            { "Europe/Vienna", "AUSTRIA" },
            { "Asia/Baku", "AZERBAIJAN" },
            { "America/Nassau", "BAHAMAS" },
            { "Asia/Bahrain", "BAHRAIN" },
            { "Asia/Dhaka", "BANGLADESH" },
            { "America/Barbados", "BARBADOS" },
            { "Europe/Minsk", "BELARUS" },
            { "Europe/Brussels", "BELGIUM" },
            { "America/Belize", "BELIZE" },
            { "Africa/Porto-Novo", "BENIN" },
            { "Atlantic/Bermuda", "BERMUDA" },
            { "Asia/Thimphu", "BHUTAN" },
            { "America/La_Paz", "BOLIVIA, PLURINATIONAL STATE OF" },
            { "America/Kralendijk", "BONAIRE, SINT EUSTATIUS AND SABA" },
            { "Europe/Sarajevo", "BOSNIA AND HERZEGOVINA" },
            { "Africa/Gaborone", "BOTSWANA" },
            { "America/Araguaina", "BRAZIL" },
            { "America/Bahia", "BRAZIL" },
            { "America/Belem", "BRAZIL" },
            { "America/Boa_Vista", "BRAZIL" },
            { "America/Campo_Grande", "BRAZIL" },
            { "America/Cuiaba", "BRAZIL" },
            { "America/Eirunepe", "BRAZIL" },
            { "America/Fortaleza", "BRAZIL" },
            { "America/Maceio", "BRAZIL" },
            { "America/Manaus", "BRAZIL" },
            { "America/Noronha", "BRAZIL" },
            { "America/Porto_Velho", "BRAZIL" },
            { "America/Recife", "BRAZIL" },
            { "America/Rio_Branco", "BRAZIL" },
            { "America/Santarem", "BRAZIL" },
            { "America/Sao_Paulo", "BRAZIL" },
            { "Indian/Chagos", "BRITISH INDIAN OCEAN TERRITORY" },
            { "Asia/Brunei", "BRUNEI DARUSSALAM" },
            { "Europe/Sofia", "BULGARIA" },
            { "Africa/Ouagadougou", "BURKINA FASO" },
            { "Africa/Bujumbura", "BURUNDI" },
            { "Asia/Phnom_Penh", "CAMBODIA" },
            { "Africa/Douala", "CAMEROON" },
            { "America/Atikokan", "CANADA" },
            { "America/Blanc-Sablon", "CANADA" },
            { "America/Cambridge_Bay", "CANADA" },
            { "America/Creston", "CANADA" },
            { "America/Dawson", "CANADA" },
            { "America/Dawson_Creek", "CANADA" },
            { "America/Edmonton", "CANADA" },
            { "America/Fort_Nelson", "CANADA" },
            { "America/Glace_Bay", "CANADA" },
            { "America/Goose_Bay", "CANADA" },
            { "America/Halifax", "CANADA" },
            { "America/Inuvik", "CANADA" },
            { "America/Iqaluit", "CANADA" },
            { "America/Moncton", "CANADA" },
            { "America/Nipigon", "CANADA" },
            { "America/Pangnirtung", "CANADA" },
            { "America/Rainy_River", "CANADA" },
            { "America/Rankin_Inlet", "CANADA" },
            { "America/Regina", "CANADA" },
            { "America/Resolute", "CANADA" },
            { "America/St_Johns", "CANADA" },
            { "America/Swift_Current", "CANADA" },
            { "America/Thunder_Bay", "CANADA" },
            { "America/Toronto", "CANADA" },
            { "America/Vancouver", "CANADA" },
            { "America/Whitehorse", "CANADA" },
            { "America/Winnipeg", "CANADA" },
            { "America/Yellowknife", "CANADA" },
            { "Atlantic/Cape_Verde", "CAPE VERDE" },
            { "America/Cayman", "CAYMAN ISLANDS" },
            { "Africa/Bangui", "CENTRAL AFRICAN REPUBLIC" },
            { "Africa/Ndjamena", "CHAD" },
            { "America/Punta_Arenas", "CHILE" },
            { "America/Santiago", "CHILE" },
            { "Pacific/Easter", "CHILE" },
            { "Asia/Shanghai", "CHINA" },
            { "Asia/Urumqi", "CHINA" },
            { "Indian/Christmas", "CHRISTMAS ISLAND" },
            { "Indian/Cocos", "COCOS (KEELING) ISLANDS" },
            { "America/Bogota", "COLOMBIA" },
            { "Indian/Comoro", "COMOROS" },
            { "Africa/Brazzaville", "CONGO" },
            { "Africa/Kinshasa", "CONGO, THE DEMOCRATIC REPUBLIC OF THE" },
            { "Africa/Lubumbashi", "CONGO, THE DEMOCRATIC REPUBLIC OF THE" },
            { "Pacific/Rarotonga", "COOK ISLANDS" },
            { "America/Costa_Rica", "COSTA RICA" },
            { "Europe/Zagreb", "CROATIA" },
            { "America/Havana", "CUBA" },
            { "America/Curacao", "CURAÇAO" },
            { "Asia/Famagusta", "CYPRUS" },
            { "Asia/Nicosia", "CYPRUS" },
            { "Europe/Prague", "CZECH REPUBLIC" },
            { "Africa/Abidjan", "CÔTE D'IVOIRE" },
            { "Europe/Copenhagen", "DENMARK" },
            { "Africa/Djibouti", "DJIBOUTI" },
            { "America/Dominica", "DOMINICA" },
            { "America/Santo_Domingo", "DOMINICAN REPUBLIC" },
            { "America/Guayaquil", "ECUADOR" },
            { "Pacific/Galapagos", "ECUADOR" },
            { "Africa/Cairo", "EGYPT" },
            { "America/El_Salvador", "EL SALVADOR" },
            { "Africa/Malabo", "EQUATORIAL GUINEA" },
            { "Africa/Asmara", "ERITREA" },
            { "Europe/Tallinn", "ESTONIA" },
            { "Africa/Addis_Ababa", "ETHIOPIA" },
            { "Atlantic/Stanley", "FALKLAND ISLANDS (MALVINAS)" },
            { "Atlantic/Faroe", "FAROE ISLANDS" },
            { "Pacific/Fiji", "FIJI" },
            { "Europe/Helsinki", "FINLAND" },
            { "Europe/Paris", "FRANCE" },
            { "America/Cayenne", "FRENCH GUIANA" },
            { "Pacific/Gambier", "FRENCH POLYNESIA" },
            { "Pacific/Marquesas", "FRENCH POLYNESIA" },
            { "Pacific/Tahiti", "FRENCH POLYNESIA" },
            { "Indian/Kerguelen", "FRENCH SOUTHERN TERRITORIES" },
            { "Africa/Libreville", "GABON" },
            { "Africa/Banjul", "GAMBIA" },
            { "Asia/Tbilisi", "GEORGIA" },
            { "Europe/Berlin", "GERMANY" },
            { "Europe/Busingen", "GERMANY" },
            { "Africa/Accra", "GHANA" },
            { "Europe/Gibraltar", "GIBRALTAR" },
            { "Europe/Athens", "GREECE" },
            { "America/Danmarkshavn", "GREENLAND" },
            { "America/Nuuk", "GREENLAND" },
            { "America/Scoresbysund", "GREENLAND" },
            { "America/Thule", "GREENLAND" },
            { "America/Grenada", "GRENADA" },
            { "America/Guadeloupe", "GUADELOUPE" },
            { "Pacific/Guam", "GUAM" },
            { "America/Guatemala", "GUATEMALA" },
            { "Europe/Guernsey", "GUERNSEY" },
            { "Africa/Conakry", "GUINEA" },
            { "Africa/Bissau", "GUINEA-BISSAU" },
            { "America/Guyana", "GUYANA" },
            { "America/Port-au-Prince", "HAITI" },
            { "Europe/Vatican", "HOLY SEE (VATICAN CITY STATE)" },
            { "America/Tegucigalpa", "HONDURAS" },
            { "Asia/Hong_Kong", "HONG KONG" },
            { "Europe/Budapest", "HUNGARY" },
            { "Atlantic/Reykjavik", "ICELAND" },
            { "Asia/Kolkata", "INDIA" },
            { "Asia/Jakarta", "INDONESIA" },
            { "Asia/Jayapura", "INDONESIA" },
            { "Asia/Makassar", "INDONESIA" },
            { "Asia/Pontianak", "INDONESIA" },
            { "Asia/Tehran", "IRAN, ISLAMIC REPUBLIC OF" },
            { "Asia/Baghdad", "IRAQ" },
            { "Europe/Dublin", "IRELAND" },
            { "Europe/Isle_of_Man", "ISLE OF MAN" },
            { "Asia/Jerusalem", "ISRAEL" },
            { "Europe/Rome", "ITALY" },
            { "America/Jamaica", "JAMAICA" },
            { "Asia/Tokyo", "JAPAN" },
            { "Europe/Jersey", "JERSEY" },
            { "Asia/Amman", "JORDAN" },
            { "Asia/Almaty", "KAZAKHSTAN" },
            { "Asia/Aqtau", "KAZAKHSTAN" },
            { "Asia/Aqtobe", "KAZAKHSTAN" },
            { "Asia/Atyrau", "KAZAKHSTAN" },
            { "Asia/Oral", "KAZAKHSTAN" },
            { "Asia/Qostanay", "KAZAKHSTAN" },
            { "Asia/Qyzylorda", "KAZAKHSTAN" },
            { "Africa/Nairobi", "KENYA" },
            { "Pacific/Enderbury", "KIRIBATI" },
            { "Pacific/Kiritimati", "KIRIBATI" },
            { "Pacific/Tarawa", "KIRIBATI" },
            { "Asia/Pyongyang", "KOREA, DEMOCRATIC PEOPLE'S REPUBLIC OF" },
            { "Asia/Seoul", "KOREA, REPUBLIC OF" },
            { "Asia/Kuwait", "KUWAIT" },
            { "Asia/Bishkek", "KYRGYZSTAN" },
            { "Asia/Vientiane", "LAO PEOPLE'S DEMOCRATIC REPUBLIC" },
            { "Europe/Riga", "LATVIA" },
            { "Asia/Beirut", "LEBANON" },
            { "Africa/Maseru", "LESOTHO" },
            { "Africa/Monrovia", "LIBERIA" },
            { "Africa/Tripoli", "LIBYA" },
            { "Europe/Vaduz", "LIECHTENSTEIN" },
            { "Europe/Vilnius", "LITHUANIA" },
            { "Europe/Luxembourg", "LUXEMBOURG" },
            { "Asia/Macau", "MACAO" },
            { "Europe/Skopje", "MACEDONIA, THE FORMER YUGOSLAV REPUBLIC OF" },
            { "Indian/Antananarivo", "MADAGASCAR" },
            { "Africa/Blantyre", "MALAWI" },
            { "Asia/Kuala_Lumpur", "MALAYSIA" },
            { "Asia/Kuching", "MALAYSIA" },
            { "Indian/Maldives", "MALDIVES" },
            { "Africa/Bamako", "MALI" },
            { "Europe/Malta", "MALTA" },
            { "Pacific/Kwajalein", "MARSHALL ISLANDS" },
            { "Pacific/Majuro", "MARSHALL ISLANDS" },
            { "America/Martinique", "MARTINIQUE" },
            { "Africa/Nouakchott", "MAURITANIA" },
            { "Indian/Mauritius", "MAURITIUS" },
            { "Indian/Mayotte", "MAYOTTE" },
            { "America/Bahia_Banderas", "MEXICO" },
            { "America/Cancun", "MEXICO" },
            { "America/Chihuahua", "MEXICO" },
            { "America/Hermosillo", "MEXICO" },
            { "America/Matamoros", "MEXICO" },
            { "America/Mazatlan", "MEXICO" },
            { "America/Merida", "MEXICO" },
            { "America/Mexico_City", "MEXICO" },
            { "America/Monterrey", "MEXICO" },
            { "America/Ojinaga", "MEXICO" },
            { "America/Tijuana", "MEXICO" },
            { "Pacific/Chuuk", "MICRONESIA, FEDERATED STATES OF" },
            { "Pacific/Kosrae", "MICRONESIA, FEDERATED STATES OF" },
            { "Pacific/Pohnpei", "MICRONESIA, FEDERATED STATES OF" },
            { "Europe/Chisinau", "MOLDOVA, REPUBLIC OF" },
            { "Europe/Monaco", "MONACO" },
            { "Asia/Choibalsan", "MONGOLIA" },
            { "Asia/Hovd", "MONGOLIA" },
            { "Asia/Ulaanbaatar", "MONGOLIA" },
            { "Europe/Podgorica", "MONTENEGRO" },
            { "America/Montserrat", "MONTSERRAT" },
            { "Africa/Casablanca", "MOROCCO" },
            { "Africa/Maputo", "MOZAMBIQUE" },
            { "Asia/Yangon", "MYANMAR" },
            { "Africa/Windhoek", "NAMIBIA" },
            { "Pacific/Nauru", "NAURU" },
            { "Asia/Kathmandu", "NEPAL" },
            { "Europe/Amsterdam", "NETHERLANDS" },
            { "Pacific/Noumea", "NEW CALEDONIA" },
            { "Pacific/Auckland", "NEW ZEALAND" },
            { "Pacific/Chatham", "NEW ZEALAND" },
            { "America/Managua", "NICARAGUA" },
            { "Africa/Niamey", "NIGER" },
            { "Africa/Lagos", "NIGERIA" },
            { "Pacific/Niue", "NIUE" },
            { "Pacific/Norfolk", "NORFOLK ISLAND" },
            { "Pacific/Saipan", "NORTHERN MARIANA ISLANDS" },
            { "Europe/Oslo", "NORWAY" },
            { "Asia/Muscat", "OMAN" },
            { "Asia/Karachi", "PAKISTAN" },
            { "Pacific/Palau", "PALAU" },
            { "Asia/Gaza", "PALESTINE, STATE OF" },
            { "Asia/Hebron", "PALESTINE, STATE OF" },
            { "America/Panama", "PANAMA" },
            { "Pacific/Bougainville", "PAPUA NEW GUINEA" },
            { "Pacific/Port_Moresby", "PAPUA NEW GUINEA" },
            { "America/Asuncion", "PARAGUAY" },
            { "America/Lima", "PERU" },
            { "Asia/Manila", "PHILIPPINES" },
            { "Pacific/Pitcairn", "PITCAIRN" },
            { "Europe/Warsaw", "POLAND" },
            { "Atlantic/Azores", "PORTUGAL" },
            { "Atlantic/Madeira", "PORTUGAL" },
            { "Europe/Lisbon", "PORTUGAL" },
            { "America/Puerto_Rico", "PUERTO RICO" },
            { "Asia/Qatar", "QATAR" },
            { "Europe/Bucharest", "ROMANIA" },
            { "Asia/Anadyr", "RUSSIAN FEDERATION" },
            { "Asia/Barnaul", "RUSSIAN FEDERATION" },
            { "Asia/Chita", "RUSSIAN FEDERATION" },
            { "Asia/Irkutsk", "RUSSIAN FEDERATION" },
            { "Asia/Kamchatka", "RUSSIAN FEDERATION" },
            { "Asia/Khandyga", "RUSSIAN FEDERATION" },
            { "Asia/Krasnoyarsk", "RUSSIAN FEDERATION" },
            { "Asia/Magadan", "RUSSIAN FEDERATION" },
            { "Asia/Novokuznetsk", "RUSSIAN FEDERATION" },
            { "Asia/Novosibirsk", "RUSSIAN FEDERATION" },
            { "Asia/Omsk", "RUSSIAN FEDERATION" },
            { "Asia/Sakhalin", "RUSSIAN FEDERATION" },
            { "Asia/Srednekolymsk", "RUSSIAN FEDERATION" },
            { "Asia/Tomsk", "RUSSIAN FEDERATION" },
            { "Asia/Ust-Nera", "RUSSIAN FEDERATION" },
            { "Asia/Vladivostok", "RUSSIAN FEDERATION" },
            { "Asia/Yakutsk", "RUSSIAN FEDERATION" },
            { "Asia/Yekaterinburg", "RUSSIAN FEDERATION" },
            { "Europe/Astrakhan", "RUSSIAN FEDERATION" },
            { "Europe/Kaliningrad", "RUSSIAN FEDERATION" },
            { "Europe/Kirov", "RUSSIAN FEDERATION" },
            { "Europe/Moscow", "RUSSIAN FEDERATION" },
            { "Europe/Samara", "RUSSIAN FEDERATION" },
            { "Europe/Saratov", "RUSSIAN FEDERATION" },
            { "Europe/Ulyanovsk", "RUSSIAN FEDERATION" },
            { "Europe/Volgograd", "RUSSIAN FEDERATION" },
            { "Africa/Kigali", "RWANDA" },
            { "Indian/Reunion", "RÉUNION" },
            { "America/St_Barthelemy", "SAINT BARTHÉLEMY" },
            { "Atlantic/St_Helena", "SAINT HELENA, ASCENSION AND TRISTAN DA CUNHA" },
            { "America/St_Kitts", "SAINT KITTS AND NEVIS" },
            { "America/St_Lucia", "SAINT LUCIA" },
            { "America/Marigot", "SAINT MARTIN (FRENCH PART)" },
            { "America/Miquelon", "SAINT PIERRE AND MIQUELON" },
            { "America/St_Vincent", "SAINT VINCENT AND THE GRENADINES" },
            { "Pacific/Apia", "SAMOA" },
            { "Europe/San_Marino", "SAN MARINO" },
            { "Africa/Sao_Tome", "SAO TOME AND PRINCIPE" },
            { "Asia/Riyadh", "SAUDI ARABIA" },
            { "Africa/Dakar", "SENEGAL" },
            { "Europe/Belgrade", "SERBIA" },
            { "Indian/Mahe", "SEYCHELLES" },
            { "Africa/Freetown", "SIERRA LEONE" },
            { "Asia/Singapore", "SINGAPORE" },
            { "America/Lower_Princes", "SINT MAARTEN (DUTCH PART)" },
            { "Europe/Bratislava", "SLOVAKIA" },
            { "Europe/Ljubljana", "SLOVENIA" },
            { "Pacific/Guadalcanal", "SOLOMON ISLANDS" },
            { "Africa/Mogadishu", "SOMALIA" },
            { "Africa/Johannesburg", "SOUTH AFRICA" },
            { "Atlantic/South_Georgia", "SOUTH GEORGIA AND THE SOUTH SANDWICH ISLANDS" },
            { "Africa/Juba", "SOUTH SUDAN" },
            { "Africa/Ceuta", "SPAIN" },
            { "Atlantic/Canary", "SPAIN" },
            { "Europe/Madrid", "SPAIN" },
            { "Asia/Colombo", "SRI LANKA" },
            { "Africa/Khartoum", "SUDAN" },
            { "America/Paramaribo", "SURINAME" },
            { "Arctic/Longyearbyen", "SVALBARD AND JAN MAYEN" },
            { "Africa/Mbabane", "SWAZILAND" },
            { "Europe/Stockholm", "SWEDEN" },
            { "Europe/Zurich", "SWITZERLAND" },
            { "Asia/Damascus", "SYRIAN ARAB REPUBLIC" },
            { "Asia/Taipei", "TAIWAN, PROVINCE OF CHINA" },
            { "Asia/Dushanbe", "TAJIKISTAN" },
            { "Africa/Dar_es_Salaam", "TANZANIA, UNITED REPUBLIC OF" },
            { "Asia/Bangkok", "THAILAND" },
            { "Asia/Dili", "TIMOR-LESTE" },
            { "Africa/Lome", "TOGO" },
            { "Pacific/Fakaofo", "TOKELAU" },
            { "Pacific/Tongatapu", "TONGA" },
            { "America/Port_of_Spain", "TRINIDAD AND TOBAGO" },
            { "Africa/Tunis", "TUNISIA" },
            { "Europe/Istanbul", "TURKEY" },
            { "Asia/Ashgabat", "TURKMENISTAN" },
            { "America/Grand_Turk", "TURKS AND CAICOS ISLANDS" },
            { "Pacific/Funafuti", "TUVALU" },
            { "Africa/Kampala", "UGANDA" },
            { "Europe/Kiev", "UKRAINE" },
            { "Europe/Simferopol", "UKRAINE" },
            { "Europe/Uzhgorod", "UKRAINE" },
            { "Europe/Zaporozhye", "UKRAINE" },
            { "Asia/Dubai", "UNITED ARAB EMIRATES" },
            { "Europe/London", "UNITED KINGDOM" },
            { "America/Adak", "UNITED STATES" },
            { "America/Anchorage", "UNITED STATES" },
            { "America/Boise", "UNITED STATES" },
            { "America/Chicago", "UNITED STATES" },
            { "America/Denver", "UNITED STATES" },
            { "America/Detroit", "UNITED STATES" },
            { "America/Indiana/Indianapolis", "UNITED STATES" },
            { "America/Indiana/Knox", "UNITED STATES" },
            { "America/Indiana/Marengo", "UNITED STATES" },
            { "America/Indiana/Petersburg", "UNITED STATES" },
            { "America/Indiana/Tell_City", "UNITED STATES" },
            { "America/Indiana/Vevay", "UNITED STATES" },
            { "America/Indiana/Vincennes", "UNITED STATES" },
            { "America/Indiana/Winamac", "UNITED STATES" },
            { "America/Juneau", "UNITED STATES" },
            { "America/Kentucky/Louisville", "UNITED STATES" },
            { "America/Kentucky/Monticello", "UNITED STATES" },
            { "America/Los_Angeles", "UNITED STATES" },
            { "America/Menominee", "UNITED STATES" },
            { "America/Metlakatla", "UNITED STATES" },
            { "America/New_York", "UNITED STATES" },
            { "America/Nome", "UNITED STATES" },
            { "America/North_Dakota/Beulah", "UNITED STATES" },
            { "America/North_Dakota/Center", "UNITED STATES" },
            { "America/North_Dakota/New_Salem", "UNITED STATES" },
            { "America/Phoenix", "UNITED STATES" },
            { "America/Sitka", "UNITED STATES" },
            { "America/Yakutat", "UNITED STATES" },
            { "Pacific/Honolulu", "UNITED STATES" },
            { "Pacific/Midway", "UNITED STATES MINOR OUTLYING ISLANDS" },
            { "Pacific/Wake", "UNITED STATES MINOR OUTLYING ISLANDS" },
            { "America/Montevideo", "URUGUAY" },
            { "Asia/Samarkand", "UZBEKISTAN" },
            { "Asia/Tashkent", "UZBEKISTAN" },
            { "Pacific/Efate", "VANUATU" },
            { "America/Caracas", "VENEZUELA, BOLIVARIAN REPUBLIC OF" },
            { "Asia/Ho_Chi_Minh", "VIET NAM" },
            { "America/Tortola", "VIRGIN ISLANDS, BRITISH" },
            { "America/St_Thomas", "VIRGIN ISLANDS, U.S." },
            { "Pacific/Wallis", "WALLIS AND FUTUNA" },
            { "Africa/El_Aaiun", "WESTERN SAHARA" },
            { "Asia/Aden", "YEMEN" },
            { "Africa/Lusaka", "ZAMBIA" },
            { "Africa/Harare", "ZIMBABWE" },
            { "Europe/Mariehamn", "ÅLAND ISLANDS" }
        };

        /// <summary>
        /// Keeps the hosting activity and the screen selector; no location work starts until Fix or
        /// IsLocationEnabled is called.
        /// </summary>
        public LProvider(Activity c, int s)
        {
            context = c;
            ScreenID = s;
        }

        /// <summary>
        /// Turns a millisecond offset into decimal hours by taking whole hours, then the leftover
        /// minutes over 60. For 19800000 ms: 5 hours, 330 - 300 = 30 minutes, result 5.5. Both
        /// parts truncate toward zero, so -12600000 ms gives -3 and -30, result -3.5. Seconds are
        /// dropped.
        /// </summary>
        public double GetGMT(long RawOffset)
        {
            long hours = TimeUnit.Milliseconds.ToHours(RawOffset);
            long minutes = TimeUnit.Milliseconds.ToMinutes(RawOffset) - TimeUnit.Hours.ToMinutes(hours);
            return hours + minutes / 60.0;
        }
        /// <summary>
        /// Same split of RawOffset, plus the zone's daylight-saving amount in whole hours whether
        /// or not saving is in effect today. A zone at +1 with a one-hour saving gives 2 in winter
        /// as well; a 30-minute saving truncates to 0.
        /// </summary>
        public double GetGMT(Java.Util.TimeZone timezone)
        {
            var DST = TimeUnit.Milliseconds.ToHours(timezone.DSTSavings);
            var actualHours = TimeUnit.Milliseconds.ToHours(timezone.RawOffset);
            var actualMinutes = TimeUnit.Milliseconds.ToMinutes(timezone.RawOffset) - TimeUnit.Hours.ToMinutes(actualHours);
            return actualHours + actualMinutes / 60.0 + DST;
        }
        /// <summary>
        /// Offset from the .NET zone database, with daylight saving added only when asked for, when
        /// the zone has saving rules and when the current moment falls inside the saving period. An
        /// empty id uses the device zone on both the .NET and the Java side. FindSystemTimeZoneById
        /// throws for an id the device does not know.
        /// </summary>
        private double GetGMTNet(string tzid, bool isDST)
        {
            System.TimeZoneInfo theTimeZoneInfo;
            Int64 DST = 0;
            if (string.IsNullOrEmpty(tzid))
            {
                theTimeZoneInfo = System.TimeZoneInfo.Local;
            }
            else
            {
                theTimeZoneInfo = System.TimeZoneInfo.FindSystemTimeZoneById(tzid);
            }

            if (isDST)
            {
                if (theTimeZoneInfo.SupportsDaylightSavingTime)
                {
                    if (theTimeZoneInfo.IsDaylightSavingTime(System.DateTime.Now))
                    {
                        // The amount of the saving comes from the Java zone of the same id,
                        // truncated to whole hours.
                        DST = TimeUnit.Milliseconds.ToHours((string.IsNullOrEmpty(tzid) ? Java.Util.TimeZone.Default : Java.Util.TimeZone.GetTimeZone(tzid)).DSTSavings);
                    }
                }
            }
            // TimeSpan gives hours and minutes the same sign, so a -03:30 base offset yields -3 +
            // (-30 / 60) = -3.5.
            return theTimeZoneInfo.BaseUtcOffset.Hours + (theTimeZoneInfo.BaseUtcOffset.Minutes / 60d) + DST;
        }

        /// <summary>
        /// Returns three values used throughout the class: index 0 is the standard offset, index 1
        /// the offset in force right now, index 2 the zone's saving in whole hours even outside the
        /// saving period. Callers set SupportsDST from index 2 being non-zero. A zone at +1 with a
        /// one-hour saving gives {1, 2, 1} in summer and {1, 1, 1} in winter; a zone without saving
        /// at +5:30 gives {5.5, 5.5, 0}.
        /// </summary>
        public double[] GetGMTNet(string tzid)
        {
            System.TimeZoneInfo theTimeZoneInfo;
            double GMT = 0;
            double DayLightGMT;
            Int64 DST = 0;

            if (string.IsNullOrEmpty(tzid))
            {
                theTimeZoneInfo = System.TimeZoneInfo.Local;
            }
            else
            {
                theTimeZoneInfo = System.TimeZoneInfo.FindSystemTimeZoneById(tzid);
            }
            GMT = theTimeZoneInfo.BaseUtcOffset.Hours + (theTimeZoneInfo.BaseUtcOffset.Minutes / 60d);
            // Read from the Java zone even when no saving is in effect; for a zone without saving
            // the value is 0, which is what lets index 2 act as a flag.
            DST = TimeUnit.Milliseconds.ToHours((string.IsNullOrEmpty(tzid) ? Java.Util.TimeZone.Default : Java.Util.TimeZone.GetTimeZone(tzid)).DSTSavings);
            // Only the current moment decides index 1, so the stored offsets describe the day the
            // location was set, not each date of the year.
            if (theTimeZoneInfo.IsDaylightSavingTime(System.DateTime.Now))
            {
                DayLightGMT = GMT + DST;
            }
            else
            {
                DayLightGMT = GMT;
            }

            return new double[] { GMT, DayLightGMT, DST };
        }

        /// <summary>
        /// Java-only variant: the raw offset split as in the first overload, plus the whole-hour
        /// saving whenever isDST is true, without checking today's date. An empty id uses the
        /// device default zone.
        /// </summary>
        public double GetGMT(string tzid, bool isDST)
        {
            Java.Util.TimeZone serverTimeZone;
            Int64 DST = 0;
            if (string.IsNullOrEmpty(tzid))
            {
                serverTimeZone = Java.Util.TimeZone.Default;
            }
            else
            {
                serverTimeZone = Java.Util.TimeZone.GetTimeZone(tzid);
            }
            var actualHours = TimeUnit.Milliseconds.ToHours(serverTimeZone.RawOffset);
            var actualMinutes = TimeUnit.Milliseconds.ToMinutes(serverTimeZone.RawOffset) - TimeUnit.Hours.ToMinutes(actualHours);
            if (isDST)
            {
                DST = TimeUnit.Milliseconds.ToHours(serverTimeZone.DSTSavings);
            }
            return actualHours + actualMinutes / 60.0 + DST;
        }
        /// <summary>
        /// ActiveNetworkInfo is null when no network is up, so both checks are needed before
        /// reading IsConnected. A connected network can still fail to reach the services, which
        /// GetJsonAsync covers with its timeout and null result.
        /// </summary>
        private bool IsNetworkAvailable()
        {
            ConnectivityManager connectivityManager
      = (Android.Net.ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            Android.Net.NetworkInfo activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
            return activeNetworkInfo != null && activeNetworkInfo.IsConnected;
        }
        /// <summary>
        /// Fetches a URL and parses the body as JSON, returning null on any failure: timeout, HTTP
        /// error, unreachable host or malformed JSON. Callers index the result inside their own try
        /// blocks, so a null here ends in their catch and becomes their own null or message.
        /// </summary>
        private async Task<JsonValue> GetJsonAsync(string url)
        {
            System.IO.Stream s = null;
            try
            {
                var request = System.Net.HttpWebRequest.Create(url);
                // 12000 ms per request; GetMCW makes two requests in sequence, so it can spend
                // about 24 s before failing, within the 30 s that each wait loop in Fix allows.
                request.Timeout = 12000;
                // ConfigureAwait(false) lets the rest of this method run on a pool thread; callers
                // await it normally, so their own continuations still resume on their context
                // before touching any view.
                var response = await request.GetResponseAsync().ConfigureAwait(false);
                using (var stream = s = response.GetResponseStream())
                {
                    // Use this stream to build a JSON document object:
                    JsonValue jsonDoc = await Task.Run(() => JsonObject.Load(stream));
                    return jsonDoc;
                }
            }
            catch (Exception exx)
            {
                // s records whether a response stream was opened, so the catch closes it only in
                // that case before returning null.
                if (s != null)
                {
                    s.Close();
                    s.Dispose();
                }
                return null;
            }
        }

        /// <summary>
        /// Replaces the downloaded timetable: the previous rows tagged LOCAL and DEFAULT are
        /// deleted, then one row is inserted per entry with 4 as the first column followed by the
        /// eleven strings from GetMCW. An empty list leaves the old rows untouched, and each entry
        /// must have at least eleven elements. Single quotes are doubled so a value such as it's
        /// stays inside its SQL literal.
        /// </summary>
        public void UpdateMCW(List<string[]> mcws)
        {
            if (mcws.Count > 0)
            {
                Database d = new Database();
                // The delete matches the LOCAL and DEFAULT tags that GetMCW puts in the first two
                // fields, so exactly the rows inserted below are removed on the next update.
                d.ExecuteQuery("delete from StaticMethod where country ='LOCAL' and place ='DEFAULT';");

                for (int i = 0; i < mcws.Count; i++)
                {
                    string sqlString = "insert into StaticMethod values (4,'" + mcws[i][0].Replace("'", "''") + "','" +
                        mcws[i][1].Replace("'", "''") + "','" +
                        mcws[i][2].Replace("'", "''") + "','" +
                        mcws[i][3].Replace("'", "''") + "','" +
                        mcws[i][4].Replace("'", "''") + "','" +
                        mcws[i][5].Replace("'", "''") + "','" +
                        mcws[i][6].Replace("'", "''") + "','" +
                        mcws[i][7].Replace("'", "''") + "','" +
                        mcws[i][8].Replace("'", "''") + "','" +
                        mcws[i][9].Replace("'", "''") + "','" +
                        mcws[i][10].Replace("'", "''") + "');";
                    d.ExecuteQuery(sqlString);
                }
                d = null;
            }
        }

        /// <summary>
        /// Downloads a year of daily prayer times for the location's coordinates and zone id. The
        /// two requests differ only in their method parameter; the first supplies every time of
        /// day, the second only its isha value. Both responses are indexed by the same day number,
        /// so they must list the same days. Returns null with no network, with an empty day list or
        /// after any failure.
        /// </summary>
        public async Task<List<string[]>> GetMCW(MyLocation mylocation)
        {
            if (IsNetworkAvailable())
            {
                try
                {
                    // The year is the current one, and latitude and longitude use invariant
                    // formatting, so a locale with decimal commas still sends 24.5 rather than
                    // 24,5.
                    JsonValue json_H = await GetJsonAsync("https://www.moonsighting.com/time_json.php?year=" + DateTime.Now.Year.ToString() + "&tz=" + mylocation.TimezoneId + "&lat=" + mylocation.Latitude.ToString(CultureInfo.InvariantCulture) + "&lon=" + mylocation.Longitude.ToString(CultureInfo.InvariantCulture) + "&method=0&both=false&time=0");
                    JsonValue json_L = await GetJsonAsync("https://www.moonsighting.com/time_json.php?year=" + DateTime.Now.Year.ToString() + "&tz=" + mylocation.TimezoneId + "&lat=" + mylocation.Latitude.ToString(CultureInfo.InvariantCulture) + "&lon=" + mylocation.Longitude.ToString(CultureInfo.InvariantCulture) + "&method=2&both=false&time=0");

                    JsonValue days = json_H["times"];

                    if (days.Count > 0)
                    {
                        List<string[]> mcws = new List<string[]>();

                        for (int i = 0; i < days.Count; i++)
                        {
                            string[] mcw = new string[11];

                            // JsonValue.ToString keeps the JSON quotes, so they are stripped
                            // before parsing or storing.
                            string day = json_H["times"][i]["day"].ToString().Replace("\"", "").Trim();
                            string method = "LOCAL";
                            string place = "DEFAULT";
                            // Day labels carry month, day and weekday but no year, so ParseExact
                            // fills in the current year; "Mar 05 Tue" becomes 5 March and is
                            // stored below as "0305".
                            DateTime date = DateTime.ParseExact(day, "MMM dd ddd", System.Globalization.CultureInfo.InvariantCulture);
                            string fajr = json_H["times"][i]["times"]["fajr"].ToString().Replace("\"", "").Trim();
                            string sunrise = json_H["times"][i]["times"]["sunrise"].ToString().Replace("\"", "").Trim();
                            string dhuhr = json_H["times"][i]["times"]["dhuhr"].ToString().Replace("\"", "").Trim();
                            string asrH = json_H["times"][i]["times"]["asr_h"].ToString().Replace("\"", "").Trim();
                            string asrS = json_H["times"][i]["times"]["asr_s"].ToString().Replace("\"", "").Trim();
                            string maghrib = json_H["times"][i]["times"]["maghrib"].ToString().Replace("\"", "").Trim();
                            string ishaH = json_H["times"][i]["times"]["isha"].ToString().Replace("\"", "").Trim();
                            // Taken from the second response at the same index; this is the only
                            // field of the row that does not come from json_H.
                            string ishaL = json_L["times"][i]["times"]["isha"].ToString().Replace("\"", "").Trim();

                            // Column layout that UpdateMCW writes: 0 and 1 tag the rows for
                            // deletion, 2 is MMdd, 3 to 8 are fajr, sunrise, dhuhr, both asr
                            // values and maghrib, 9 and 10 are the two isha values.
                            mcw[0] = method;
                            mcw[1] = place;
                            mcw[2] = date.ToString("MMdd");
                            mcw[3] = fajr;
                            mcw[4] = sunrise;
                            mcw[5] = dhuhr;
                            mcw[6] = asrH;
                            mcw[7] = asrS;
                            mcw[8] = maghrib;
                            mcw[9] = ishaH;
                            mcw[10] = ishaL;
                            mcws.Add(mcw);
                        }
                        return mcws;
                    }
                }
                catch (Exception exx)
                {

                }
            }
            // Reached with no network, with an empty day list and after any exception, so callers
            // see one null for every failure and skip UpdateMCW, keeping the previous timetable
            // rows.
            return null;
        }

        /// <summary>
        /// Reverse-geocodes a coordinate through GeoNames and builds a MyLocation from the nearest
        /// place: name, five admin levels and country with diacritics removed, the GMT and DST
        /// offsets the service reports, and its zone id. Returns null when there is no network, no
        /// place is found or any step throws; the listener then keeps the device zone and empty
        /// names.
        /// </summary>
        public async Task<MyLocation> GetName(double lat, double lng)
        {
            Console.WriteLine("This example of selected TimeZone class elements generates the following \noutput, which varies depending on the time zone in which it is run.\n");
            var tz = System.TimeZoneInfo.Local;
            var currentDate = DateTime.Now;
            var year = currentDate.Year;
            Console.WriteLine("{0,-30}{1}", "Standard time name:", tz.StandardName);
            Console.WriteLine("{0,-30}{1}", "Daylight saving time name:", tz.DaylightName);
            Console.WriteLine("{0,-30}{1}", "Daylight support:", tz.SupportsDaylightSavingTime);

            Console.WriteLine("\n{0,-30}{1:yyyy-MM-dd HH:mm}",
                              "Current date and time:", currentDate);
            Console.WriteLine("{0,-30}{1}", "Daylight saving time?",
                              tz.IsDaylightSavingTime(currentDate));

            Console.WriteLine("\nis daylight {0}:", tz.SupportsDaylightSavingTime);
            if (IsNetworkAvailable())
            {
                try
                {
                    // Invariant formatting keeps a dot as the decimal separator whatever the
                    // device locale.
                    string url = "http://api.geonames.org/findNearbyPlaceNameJSON?formatted=true&lat=" + lat.ToString(CultureInfo.InvariantCulture) + "&lng=" + lng.ToString(CultureInfo.InvariantCulture) + "&username=YOUR_GEONAMES_USERNAME&style=full";
                    JsonValue json = await GetJsonAsync(url);

                    JsonValue places = json["geonames"];
                    if (places.Count > 0)
                    {
                        // Only the first entry is used. The argument order is the MyLocation
                        // constructor order used across this class: latitude, longitude, name,
                        // admin levels 1 to 5, GMT offset, country, DST offset, zone id.
                        return new MyLocation(lat, lng, RemoveDiacritics((string)places[0]["name"]), RemoveDiacritics((string)places[0]["adminName1"]), RemoveDiacritics((string)places[0]["adminName2"]), RemoveDiacritics((string)places[0]["adminName3"]), RemoveDiacritics((string)places[0]["adminName4"]), RemoveDiacritics((string)places[0]["adminName5"]), (double)places[0]["timezone"]["gmtOffset"], RemoveDiacritics((string)places[0]["countryName"]), (double)places[0]["timezone"]["dstOffset"], RemoveDiacritics((string)places[0]["timezone"]["timeZoneId"]));
                    }
                    else
                    {
                        json = await GetJsonAsync("https://maps.googleapis.com/maps/api/timezone/json?location=" + lat.ToString() + "," + lng.ToString() + "&timestamp=1331161200&key=YOUR_GOOGLE_API_KEY");
                        var offset = GetGMT(Convert.ToInt64(json["rawOffset"].ToString()));
                    }
                }
                catch (Exception exx)
                {

                }
                // Every path through the try except a found place ends here with null.
                return null;
            }
            return null;

        }

        /// <summary>
        /// Creates the notification channels and channel groups for alerts. Each entry lists the
        /// channel id, its display name, a group id, the group's display name and, for all but one,
        /// a raw sound resource id. Channels that already exist are left unchanged, so edits to an
        /// entry reach only devices that do not yet have that channel id. NotificationAlert calls
        /// it on API 26 and above, where channels exist.
        /// </summary>
        public void CreateNotificationChannels()
        {
            NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            NotificationChannel channel;

            List<string[]> channelConfigurations = new List<string[]>();
            // Several channels share a group id, for example 1 for the five daily prayers; the
            // group is created the first time its id is seen and found by
            // GetNotificationChannelGroup afterwards.
            channelConfigurations.Add(new string[] { "FDP_1", "Fajir فجر", "1", "Five Daily Prayers     صلاة الفريضة", Resource.Raw.Fajr.ToString() });
            channelConfigurations.Add(new string[] { "DZT_1", "Sunrise زوال", "3", "Daily Zawal Times     وقت الزوال", Resource.Raw.Sunrise.ToString() });
            channelConfigurations.Add(new string[] { "DNP_1", "Ishraq اشراق", "2", "Daily Nafl Prayers     نفل الصلاة", Resource.Raw.Ishraq.ToString() });
            channelConfigurations.Add(new string[] { "DZT_2", "Mid Day زوال", "3", "Daily Zawal Times     وقت الزوال", Resource.Raw.Mainoon.ToString() });
            channelConfigurations.Add(new string[] { "FDP_2", "Dhur ظهر", "1", "Five Daily Prayers     صلاة الفريضة", Resource.Raw.Zohr.ToString() });
            channelConfigurations.Add(new string[] { "FDP_3", "Asr عصر", "1", "Five Daily Prayers     صلاة الفريضة", Resource.Raw.Asr.ToString() });
            channelConfigurations.Add(new string[] { "DZT_3", "Sunset زوال", "3", "Daily Zawal Times     وقت الزوال", Resource.Raw.Sunset.ToString() });
            channelConfigurations.Add(new string[] { "FDP_4", "Maghrib مغرب", "1", "Five Daily Prayers     صلاة الفريضة", Resource.Raw.Magrib.ToString() });
            channelConfigurations.Add(new string[] { "DNP_2", "Awwabin أوابين", "2", "Daily Nafl Prayers     نفل الصلاة", Resource.Raw.Awwabin.ToString() });
            channelConfigurations.Add(new string[] { "FDP_5", "Isha عشاء", "1", "Five Daily Prayers     صلاة الفريضة", Resource.Raw.Isha.ToString() });
            channelConfigurations.Add(new string[] { "DNP_3", "Tahajud تهجد", "2", "Daily Nafl Prayers     نفل الصلاة", Resource.Raw.Tahajjud.ToString() });
            // Group 99 marks the entry without a group or sound. It has only four fields, and the
            // group and sound code below skip it, so ch[4] is never read for it.
            channelConfigurations.Add(new string[] { "PS_1", "Profile Switch", "99", "Others" });
            channelConfigurations.Add(new string[] { "DH_1", "Morning Hadith", "4", "Daily Hadith     الحديث", Resource.Raw.Hadith_Morning.ToString() });
            channelConfigurations.Add(new string[] { "DH_2", "Evening Hadith", "4", "Daily Hadith     الحديث", Resource.Raw.Hadith_Evening.ToString() });

            Android.Net.Uri notificationSoundUri = null;
            foreach (string[] ch in channelConfigurations)
            {
                // Groups are looked up and created only on API 28 and above, where
                // GetNotificationChannelGroup is available.
                if ((int)Android.OS.Build.VERSION.SdkInt >= 28)
                {
                    if (notificationManager.GetNotificationChannelGroup(ch[2]) == null)
                    {
                        if (ch[2] != "99")
                        {
                            notificationManager.CreateNotificationChannelGroup(new NotificationChannelGroup(ch[2], ch[3]));
                        }
                    }
                }

                channel = notificationManager.GetNotificationChannel(ch[0]);
                if (channel == null)
                {
                    notificationSoundUri = null;
                    if (ch[2] != "99")
                    {
                        // Builds an android.resource URI from the package name and the numeric raw
                        // resource id, which the channel then plays as its sound.
                        notificationSoundUri = Android.Net.Uri.Parse("android.resource://" + context.PackageName + "/" + ch[4]);
                    }
                    channel = new NotificationChannel(ch[0], ch[1], NotificationImportance.High);
                    channel.LockscreenVisibility = NotificationVisibility.Public;
                    // Alarm usage routes the sound through the alarm stream, so it follows the
                    // alarm volume rather than the notification volume.
                    AudioAttributes attributes = new AudioAttributes.Builder()
                              .SetContentType(AudioContentType.Music)
                              .SetUsage(AudioUsageKind.Alarm)
                              .Build();
                    // Android reads the pattern as a wait followed by alternating vibrate and
                    // pause times in milliseconds: wait 100, vibrate 200, pause 300, vibrate 400,
                    // and so on.
                    long[] v = { 100, 200, 300, 400, 500, 400, 300, 200, 400 };
                    channel.SetVibrationPattern(v);
                    channel.EnableLights(true);
                    channel.LightColor = (int)Color.Green;
                    channel.SetShowBadge(true);
                    channel.SetBypassDnd(true);
                    if (notificationSoundUri != null)
                    {
                        channel.SetSound(notificationSoundUri, attributes);
                    }
                    // Assigning the group uses the same API level test as group creation above, so
                    // the id refers to a group created or found there.
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 28)
                    {
                        if (ch[2] != "99")
                        {
                            channel.Group = ch[2];
                        }
                    }
                    // Runs only for ids not found above, so a channel the user has already
                    // adjusted is never replaced.
                    notificationManager.CreateNotificationChannel(channel);
                }

            }
        }

        /// <summary>
        /// Leaves the location flow: hides the first-screen instruction on screen 0, opens
        /// Activity1 with ClearTop so activities above an existing instance are removed, marks the
        /// splash state in MyGlobals and finishes the hosting activity. The screen 0 dialog chain
        /// ends here.
        /// </summary>
        public void start()
        {
            if (ScreenID == 0)
            {
                context.FindViewById<MyTextView>(Resource.Id.tvLocationInstruction).Visibility = ViewStates.Invisible;
            }

            // Starting the next activity before Finish keeps the task from being left without a
            // visible activity in between.
            Intent i = new Intent(context, typeof(Activity1));
            i.AddFlags(ActivityFlags.ClearTop);
            context.StartActivity(i);
            MyGlobals.SplashState = true;
            context.Finish();
        }

        /// <summary>
        /// First dialog of the chain after a location is saved. When the location observes daylight
        /// saving, it refreshes the description of the automatic option with the saving in effect
        /// now and shows the daylight-saving choices; on screen 0, cancelling it opens the Asr
        /// dialog. Without daylight saving, screen 0 goes straight to the Asr dialog and other
        /// screens show nothing.
        /// </summary>
        private void DaylightSavingAlert()
        {
            if (ScreenID == 0)
            {
                context.FindViewById<MyTextView>(Resource.Id.tvLocationInstruction).Visibility = ViewStates.Visible;
            }
            if (location.SupportsDST)
            {
                Dialog dialog1 = new Dialog(context);
                dialog1.RequestWindowFeature((int)WindowFeatures.NoTitle);
                dialog1.SetContentView(Resource.Layout.Alert_1b);
                dialog1.SetCancelable(true);
                dialog1.SetCanceledOnTouchOutside(true);

                ListView li = dialog1.FindViewById<ListView>(Resource.Id.alert1_list);

                Database db = new Database();
                double TimeOffset = 0;
                // Row 65 holds the zone id written by UpdateLocationParameters, so the offset
                // shown belongs to the saved location rather than to the device zone.
                string tmz = db.GetStringQuery("SELECT VALUE FROM PRAYSETTINGS WHERE ID = 65;");

                // Whether saving is in effect comes from the .NET zone and the amount from the
                // Java zone of the same id, truncated to whole hours.
                if (TimeZoneInfo.FindSystemTimeZoneById(tmz).IsDaylightSavingTime(DateTime.Now))
                {
                    TimeOffset = TimeUnit.Milliseconds.ToHours((string.IsNullOrEmpty(tmz) ? Java.Util.TimeZone.Default : Java.Util.TimeZone.GetTimeZone(tmz)).DSTSavings);
                }
                // TimeOffset stays 0 outside the saving period, giving "Auto   [+0 hrs right
                // now]"; during a one-hour saving it becomes "Auto   [+1 hrs right now]".
                string sqlString = "update prayer set description = 'Auto   [" + (TimeOffset >= 0 ? "+" : "") + TimeOffset + " hrs right now]' where id =15 and methodid =0;";

                db.ExecuteQuery(sqlString);
                // Reloaded after the update so the adapter shows the new description; ordering by
                // methodid puts the automatic row, methodid 0, first.
                var dt = db.GetQuery<PrayerSettingItem>("select * from prayer where id = 15  order by methodid;");


                li.Adapter = new PrayerSettingSelectorAdapter(dialog1, context, dt, false, "Daylight Saving", "Set daylight saving according to the timezone of your city");
                dialog1.Show();
                if (ScreenID == 0)
                {
                    // Only screen 0 chains on; the Asr dialog follows whenever this one is
                    // cancelled, by the back key, an outside touch or a Cancel call.
                    dialog1.CancelEvent += AsrSelectionAlert;
                }
            }
            else
            {
                if (ScreenID == 0)
                {
                    // Called directly with null arguments, which AsrSelectionAlert does not read.
                    AsrSelectionAlert(null, null);
                }
            }
        }
        /// <summary>
        /// Entry to the dialog chain after saving. On screen 0 with a coordinate still 0 or equal
        /// to 99999999, no location was saved, so it moves straight to the main activity; otherwise
        /// the daylight-saving dialog opens. Other screens always take the dialog path.
        /// </summary>
        public void StartMainActivity()
        {
            if (ScreenID == 0 & (MyGlobals.Latitude == 0 || MyGlobals.Longitude == 0 || MyGlobals.Latitude == 99999999 || MyGlobals.Longitude == 99999999))
            {
                start();
            }
            else
            {
                DaylightSavingAlert();
            }
        }

        /// <summary>
        /// Shows the Asr options, the rows of prayer id 2, in the shared list layout; cancelling
        /// the dialog moves on to NotificationAlert, so the user reaches the notification step
        /// whether or not a choice was made.
        /// </summary>
        private void AsrSelectionAlert(object sender, EventArgs e)
        {
            Dialog dialog1 = new Dialog(context);
            dialog1.RequestWindowFeature((int)WindowFeatures.NoTitle);
            dialog1.SetContentView(Resource.Layout.Alert_1b);
            dialog1.SetCancelable(true);
            dialog1.SetCanceledOnTouchOutside(true);

            ListView li = dialog1.FindViewById<ListView>(Resource.Id.alert1_list);
            Database d = new Database();
            var dt = d.GetQuery<PrayerSettingItem>("select * from prayer where id = 2;");

            li.Adapter = new PrayerSettingSelectorAdapter(dialog1, context, dt, false, "My Asr", "Set Asr calculation method");
            dialog1.Show();
            dialog1.CancelEvent += NotificationAlert;
        }

        /// <summary>
        /// Same pattern for the alarm sound rows, prayer id 6 in method order; cancelling it also
        /// continues to NotificationAlert.
        /// </summary>
        private void AlarmSoundAlert(object sender, EventArgs e)
        {
            Dialog dialog1 = new Dialog(context);
            dialog1.RequestWindowFeature((int)WindowFeatures.NoTitle);
            dialog1.SetContentView(Resource.Layout.Alert_1b);
            dialog1.SetCancelable(true);
            dialog1.SetCanceledOnTouchOutside(true);

            ListView li = dialog1.FindViewById<ListView>(Resource.Id.alert1_list);
            Database d = new Database();
            var dt = d.GetQuery<PrayerSettingItem>("select * from prayer where id = 6 order by MethodID asc");

            li.Adapter = new PrayerSettingSelectorAdapter(dialog1, context, dt, false, "Alarm sound", "set alarm sound to be played for prayers");

            dialog1.Show();
            dialog1.CancelEvent += NotificationAlert;
        }

        /// <summary>
        /// Strips accents so place names are stored in plain letters: FormD splits a letter such as
        /// é into e plus a combining accent, non-spacing marks are dropped, and FormC recomposes
        /// what remains. "Zürich" becomes "Zurich". Letters without a decomposition, such as ø, are
        /// kept. The text must not be null.
        /// </summary>
        private static string RemoveDiacritics(string text)
        {
            var normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            foreach (var c in normalizedString)
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(c);

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }



        /// <summary>
        /// Last step of the chain: makes sure notification channels exist on API 26 and above, then
        /// either starts the main activity directly or, for a fixed list of manufacturers, first
        /// explains which background and notification settings to turn on. Cancelling that
        /// explanation opens the settings screens.
        /// </summary>
        private void NotificationAlert(object sender, EventArgs e)
        {
            if ((int)Android.OS.Build.VERSION.SdkInt >= 26)
            {
                CreateNotificationChannels();
            }
            // The manufacturer is lowercased so the comparison with the lowercase names below does
            // not depend on how the device spells it.
            string OEM = Android.OS.Build.Manufacturer.ToLower();
            if (OEM == "xiaomi" || OEM == "oppo" || OEM == "vivo" || OEM == "letv" || OEM == "honor" || OEM == "oneplus")
            {
                Dialog dialog1 = new Dialog(context);
                dialog1.RequestWindowFeature((int)WindowFeatures.NoTitle);
                dialog1.SetContentView(Resource.Layout.Alert_3);
                dialog1.SetCancelable(true);
                dialog1.SetCanceledOnTouchOutside(true);
                dialog1.FindViewById<MyTextView>(Resource.Id.tv_header).Text = "Enable Notification";
                dialog1.FindViewById<MyTextView>(Resource.Id.tv_title).Text = "Enable notification for prayer times";
                dialog1.FindViewById<MyTextView>(Resource.Id.message).Text = "You will hear beautiful voice notification when prayer time arrives, however same is blocked by your device (" + OEM.ToUpper() + "), In order to get notified for prayer times on exact time, please turn on following features on next screen:\n\n 1. Allow Autostart\n 2. Turn off battery saving is turned ('No Restriction')\n 3. Turn on all notification settings (Sound, Vibration, Floating, badge etc..) \n";

                // The outer sender and e are passed on unchanged; OpenAutostartSettings uses only
                // the manufacturer name.
                dialog1.CancelEvent += (sender1, e1) => { OpenAutostartSettings(sender, e, OEM); };
                dialog1.Show();
            }
            else
            {
                // Other devices get no explanation and go to the main activity at once.
                start();
            }
        }

        /// <summary>
        /// Moves to the main activity first, so the user lands there on returning from the settings
        /// screens, then opens the app's notification settings by action and package extra,
        /// followed by a manufacturer-specific background-start screen addressed by package and
        /// class name. Each screen opens on top of the previous one.
        /// </summary>
        private void OpenAutostartSettings(object sender, EventArgs e, string OEM)
        {
            try
            {
                // Runs before any settings intent, so a component that is absent on the device,
                // which makes StartActivity throw, cannot stop navigation; the empty catch then
                // ends the method with the main activity already started.
                start();
                MyToast.Show(context, "To recieve prayer alerts on correct time, make sure:\n\n1. Autostart/Auto-launch is turned ON\n2. Battery saving is turned OFF\n3. All notification toggles are turned ON\n", ToastLength.Long);
                Intent intent = new Intent();
                intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");
                intent.PutExtra("android.provider.extra.APP_PACKAGE", context.PackageName);
                context.StartActivity(intent);

                // The first manufacturer gets two screens; the later one opens on top, so the user
                // meets the autostart list first and the other page after going back.
                if (OEM == "xiaomi")
                {
                    Intent intent1 = new Intent().SetComponent(new ComponentName("com.miui.powerkeeper", "com.miui.powerkeeper.ui.HiddenAppsConfigActivity"));
                    intent1.PutExtra("package_name", context.PackageName);
                    intent1.PutExtra("package_label", "Islam.do");
                    context.StartActivity(intent1);

                    //Open the Apps list page (where the user can change the Autostart setting):
                    Intent intent2 = new Intent().SetComponent(new ComponentName("com.miui.securitycenter", "com.miui.permcenter.autostart.AutoStartManagementActivity"));
                    context.StartActivity(intent2);
                }
                else if (OEM == "oppo")
                {
                    Intent intent2 = new Intent().SetComponent(new ComponentName("com.coloros.safecenter", "com.coloros.safecenter.permission.startup.StartupAppListActivity"));
                    context.StartActivity(intent2);
                }
                else if (OEM == "vivo")
                {
                    Intent intent2 = new Intent().SetComponent(new ComponentName("com.vivo.permissionmanager", "com.vivo.permissionmanager.activity.BgStartUpManagerActivity"));
                    context.StartActivity(intent2);
                }
                else if (OEM == "letv")
                {
                    Intent intent2 = new Intent().SetComponent(new ComponentName("com.letv.android.letvsafe", "com.letv.android.letvsafe.AutobootManageActivity"));
                    context.StartActivity(intent2);
                }
                else if (OEM == "honor")
                {
                    Intent intent2 = new Intent().SetComponent(new ComponentName("com.huawei.systemmanager", "com.huawei.systemmanager.optimize.process.ProtectActivity"));
                    context.StartActivity(intent2);
                }
                else if (OEM == "oneplus")
                {
                    Intent intent2 = new Intent().SetComponent(new ComponentName("com.oneplus.security", "com.oneplus.security.chainlaunch.view.ChainLaunchAppListAct\u200C\u200Bivity"));
                    context.StartActivity(intent2);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Saves coordinates, offset, name and zone index into the settings rows (22, 23, 24, 52,
        /// 51) and mirrors the coordinates in MyGlobals. The numbers are written with the invariant
        /// culture, as in the MyLocation overload.
        /// </summary>
        public void UpdateLocationParameters(double lat, double lng, double tmz, string LocName, int TzIndex)
        {
            string sqlString = "update Praysettings set value =" + lat.ToString(CultureInfo.InvariantCulture) + " where id =22;";
            string sqlString1 = "update Praysettings set value =" + lng.ToString(CultureInfo.InvariantCulture) + " where id =23;";
            string sqlString2 = "update Praysettings set value =" + tmz.ToString(CultureInfo.InvariantCulture) + " where id =24;";
            string sqlString3 = "update Praysettings set value ='" + (LocName ?? string.Empty).Replace("'", "''") + "' where id =52;";
            string sqlString4 = "update Praysettings set value ='" + TzIndex.ToString() + "' where id =51;";
            Database d = new Database();
            d.ExecuteQuery(sqlString);
            d.ExecuteQuery(sqlString1);
            d.ExecuteQuery(sqlString2);
            d.ExecuteQuery(sqlString3);
            d.ExecuteQuery(sqlString4);
            // StartMainActivity reads these globals to tell whether a location has been set.
            MyGlobals.Latitude = lat;
            MyGlobals.Longitude = lng;
        }

        /// <summary>
        /// Saves a resolved location: picks the calculation method from the country, derives a
        /// marker for a few places from their names, writes coordinates, offsets, names, zone id
        /// and marker into settings rows, and makes the automatic daylight-saving row the selected
        /// one. A null location writes nothing. Empty names are stored as fixed filler values
        /// rather than empty strings.
        /// </summary>
        public void UpdateLocationParameters(MyLocation location)
        {
            if (location != null)
            {
                Database d = new Database();
                // The appended space means country is never empty after this point, so the method
                // reset below always runs, and a country matching no branch selects method 2.
                string country = location.Country + " ";

                if (string.IsNullOrEmpty(country.Trim()))
                {
                    string timezoneCountry;
                    // A blank country falls back to the zone table; an unknown zone id leaves
                    // country as a single space, which matches no branch.
                    if (location.TimezoneId != null && TimezoneCountries.TryGetValue(location.TimezoneId, out timezoneCountry))
                    {
                        country = timezoneCountry;
                    }
                }

                string methodId = "2";
                if (!string.IsNullOrEmpty(country))
                {
                    // Clears the selected flag on every row of prayer id 1 before the chosen
                    // method is flagged, so only that method's row stays selected.
                    d.ExecuteQuery("update Prayer set Value = 0 where id =1;");

                    // Branches test substrings of the uppercased country in order and the first
                    // match wins, so an earlier list decides for any name it contains: SOUTH SUDAN
                    // is caught by the Africa list before the SUDAN branch is reached, and NIGERIA
                    // already contains NIGER.
                    if (country.ToUpper().Contains("INDIA") || country.ToUpper().Contains("PAKISTAN") || country.ToUpper().Contains("AFGHANISTAN") || country.ToUpper().Contains("AZERBAIJAN") || country.ToUpper().Contains("TURKMENISTAN") || country.ToUpper().Contains("ALBANIA") || country.ToUpper().Contains("KYRGYZSTAN") || country.ToUpper().Contains("BANGLADESH"))
                    {
                        methodId = "0";
                    }
                    //Makkah
                    else if (country.ToUpper().Contains("BAHRAIN") || country.ToUpper().Contains("SAUDI ARABIA") || country.ToUpper().Contains("YEMEN"))
                    {
                        methodId = "3";
                    }
                    //Algeria
                    else if (country.ToUpper().Contains("ALGERIA"))
                    {
                        methodId = "5";
                    }
                    //Austria
                    else if (country.ToUpper().Contains("AUSTRIA"))
                    {
                        methodId = "7";
                    }
                    //Belgium
                    else if (country.ToUpper().Contains("BELGIUM"))
                    {
                        methodId = "8";
                    }
                    //Canada
                    else if (country.ToUpper().Contains("CANADA"))
                    {
                        // Canada matches here, before the Americas branch that also lists it, so
                        // it gets 9.
                        methodId = "9";
                    }
                    //Czechia
                    else if (country.ToUpper().Contains("CZECHIA"))
                    {
                        methodId = "10";
                    }
                    //Africa
                    else if (country.ToUpper().Contains("EGYPT") || country.ToUpper().Contains("LEBANON") || country.ToUpper().Contains("NIGERIA") || country.ToUpper().Contains("ETHIOPIA") || country.ToUpper().Contains("SOMALIA") || country.ToUpper().Contains("COMOROS") || country.ToUpper().Contains("MAURITANIA") || country.ToUpper().Contains("NIGER") || country.ToUpper().Contains("MALI") || country.ToUpper().Contains("SENEGAL") || country.ToUpper().Contains("MOZAMBIQUE") || country.ToUpper().Contains("IVORY COAST") || country.ToUpper().Contains("CôTE D'IVOIRE") || country.ToUpper().Contains("UGANDA") || country.ToUpper().Contains("GABON") || country.ToUpper().Contains("SAINT HELENA") || country.ToUpper().Contains("CONGO") || country.ToUpper().Contains("TANZANIA") || country.ToUpper().Contains("KENYA") || country.ToUpper().Contains("ANGOLA") || country.ToUpper().Contains("MOZAMBIQUE") || country.ToUpper().Contains("GHANA") || country.ToUpper().Contains("MADAGASCAR") || country.ToUpper().Contains("CAMEROON") || country.ToUpper().Contains("SOUTH AFRICA") || country.ToUpper().Contains("BURKINA FASO") || country.ToUpper().Contains("MALAWI") || country.ToUpper().Contains("ZAMBIA") || country.ToUpper().Contains("CHAD") || country.ToUpper().Contains("SOMALIA") || country.ToUpper().Contains("ZIMBABWE") || (country.ToUpper().Contains("GUINEA") && !country.ToUpper().Contains("PAPUA")) || country.ToUpper().Contains("RWANDA") || country.ToUpper().Contains("BENIN") || country.ToUpper().Contains("BURUNDI") || country.ToUpper().Contains("SOUTH SUDAN") || country.ToUpper().Contains("TOGO") || country.ToUpper().Contains("SIERRA LEONE") || country.ToUpper().Contains("CONGO") || country.ToUpper().Contains("LIBERIA") || country.ToUpper().Contains("CENTRAL AFRICAN REPUBLIC") || country.ToUpper().Contains("MAURITANIA") || country.ToUpper().Contains("ERITREA") || country.ToUpper().Contains("NAMIBIA") || country.ToUpper().Contains("GAMBIA") || country.ToUpper().Contains("BOTSWANA") || country.ToUpper().Contains("LESOTHO") || country.ToUpper().Contains("GUINEA-BISSAU") || country.ToUpper().Contains("EQUATORIAL GUINEA") || country.ToUpper().Contains("MAURITIUS") || country.ToUpper().Contains("ESWATINI") || country.ToUpper().Contains("CABO VERDE") || country.ToUpper().Contains("SAO TOME & PRINCIPE") || country.ToUpper().Contains("SEYCHELLES") || country.ToUpper().Contains("DJIBOUTI"))
                    {
                        // GUINEA is excluded when the name contains PAPUA, so Papua New Guinea
                        // skips this branch and, matching no later one, keeps method 2.
                        methodId = "11";
                    }
                    //France
                    else if (country.ToUpper().Contains("FRANCE"))
                    {
                        if ((location.AdminName1 + "," + location.AdminName2 + "," + location.AdminName3 + "," + location.AdminName4 + "," + location.AdminName5).ToUpper().Contains("ORLEANS"))
                        {
                            // France is split by region: any admin level containing ORLEANS gives
                            // 12, the rest of the country 13.
                            methodId = "12";
                        }
                        else
                        {
                            methodId = "13";
                        }
                    }
                    //Germany
                    else if (country.ToUpper().Contains("GERMANY"))
                    {
                        methodId = "14";
                    }
                    //Indonesia
                    else if (country.ToUpper().Contains("INDONESIA"))
                    {
                        methodId = "15";
                    }
                    //Iraq
                    else if (country.ToUpper().Contains("IRAQ"))
                    {
                        methodId = "16";
                    }
                    //Iran
                    else if (country.ToUpper().Contains("IRAN"))
                    {
                        methodId = "17";
                    }
                    //Jordan
                    else if (country.ToUpper().Contains("JORDAN"))
                    {
                        methodId = "18";
                    }
                    //Kazakhstan
                    else if (country.ToUpper().Contains("KAZAKHSTAN"))
                    {
                        methodId = "19";
                    }
                    //Kuwait
                    else if (country.ToUpper().Contains("KUWAIT"))
                    {
                        methodId = "20";
                    }
                    //Libya
                    else if (country.ToUpper().Contains("LIBYA"))
                    {
                        methodId = "21";
                    }
                    //Luxembourg
                    else if (country.ToUpper().Contains("LUXEMBOURG"))
                    {
                        methodId = "22";
                    }
                    //Malaysia
                    else if (country.ToUpper().Contains("MALAYSIA") || country.ToUpper().Contains("PHILIPPINES") || country.ToUpper().Contains("VIETNAM") || country.ToUpper().Contains("THAILAND") || country.ToUpper().Contains("MYANMAR") || country.ToUpper().Contains("CAMBODIA") || country.ToUpper().Contains("LAOS") || country.ToUpper().Contains("TIMOR - LESTE") || country.ToUpper().Contains("BRUNEI"))
                    {
                        methodId = "23";
                    }
                    //Maldives
                    else if (country.ToUpper().Contains("MALDIVES"))
                    {
                        methodId = "25";
                    }
                    //Morocco
                    else if (country.ToUpper().Contains("MOROCCO") || country.ToUpper().Contains("WESTERN SAHARA"))
                    {
                        methodId = "26";
                    }
                    //Oman
                    else if (country.ToUpper().Contains("OMAN") && !country.ToUpper().Contains("ROMANIA"))
                    {
                        if ((location.AdminName1 + "," + location.AdminName2 + "," + location.AdminName3 + "," + location.AdminName4 + "," + location.AdminName5).ToUpper().Contains("MUSCAT"))
                        {
                            // ROMANIA contains OMAN, hence the exclusion in the test; within Oman
                            // an admin level containing MUSCAT gives 28, anywhere else 25.
                            methodId = "28";
                        }
                        else
                        {
                            methodId = "25";
                        }
                    }
                    //Palestine
                    else if (country.ToUpper().Contains("PALESTINE"))
                    {
                        methodId = "29";
                    }
                    //Israel
                    else if (country.ToUpper().Contains("ISRAEL"))
                    {
                        methodId = "30";
                    }
                    //Qatar
                    else if (country.ToUpper().Contains("QATAR"))
                    {
                        methodId = "31";
                    }
                    //Moscow
                    else if (country.ToUpper().Contains("RUSSIA"))
                    {
                        if ((location.AdminName1 + "," + location.AdminName2 + "," + location.AdminName3 + "," + location.AdminName4 + "," + location.AdminName5).ToUpper().Contains("MOSCOW"))
                        {
                            // Only places with MOSCOW among their admin levels get 32; the rest of
                            // Russia keeps the default 2.
                            methodId = "32";
                        }
                    }
                    //Singapore
                    else if (country.ToUpper().Contains("SINGAPORE"))
                    {
                        methodId = "33";
                    }
                    //Sudan
                    else if (country.ToUpper().Contains("SUDAN"))
                    {
                        methodId = "34";
                    }
                    //Switzerland
                    else if (country.ToUpper().Contains("SWITZERLAND"))
                    {
                        methodId = "35";
                    }
                    //Syria
                    else if (country.ToUpper().Contains("SYRIAN ARAB REPUBLIC") || country.ToUpper().Contains("SYRIA"))
                    {
                        methodId = "36";
                    }
                    //Tajikistan
                    else if (country.ToUpper().Contains("TAJIKISTAN"))
                    {
                        methodId = "37";
                    }
                    //Tunisia
                    else if (country.ToUpper().Contains("TUNISIA"))
                    {
                        methodId = "38";
                    }
                    //Turkey
                    else if (country.ToUpper().Contains("TURKEY"))
                    {
                        methodId = "39";
                    }
                    //UAE
                    else if (country.ToUpper().Contains("UNITED ARAB EMIRATES"))
                    {
                        methodId = "41";
                    }
                    //Great Britain
                    else if (country.ToUpper().Contains("UNITED KINGDOM OF GREAT BRITAIN AND NORTHERN IRELAND") || country.ToUpper().Contains("UNITED KINGDOM") || country.ToUpper().Contains("ENGLAND"))
                    {
                        methodId = "42";
                    }
                    //United States & Caribbean
                    else if (country.ToUpper().Contains("ANGUILLA") || country.ToUpper().Contains("ANTIGUA AND BARBUDA") || country.ToUpper().Contains("ARUBA") || country.ToUpper().Contains("BAHAMAS") || country.ToUpper().Contains("BARBADOS") || country.ToUpper().Contains("BELIZE") || country.ToUpper().Contains("BERMUDA") || country.ToUpper().Contains("BONAIRE, SINT EUSTATIUS, AND SABA") || country.ToUpper().Contains("BRITISH VIRGIN ISLANDS") || country.ToUpper().Contains("CANADA") || country.ToUpper().Contains("CAYMAN ISLANDS") || country.ToUpper().Contains("COSTA RICA") || country.ToUpper().Contains("CUBA") || country.ToUpper().Contains("CURAÇAO") || country.ToUpper().Contains("CURACAO") || country.ToUpper().Contains("DOMINICA") || country.ToUpper().Contains("DOMINICAN REPUBLIC") || country.ToUpper().Contains("EL SALVADOR") || country.ToUpper().Contains("GREENLAND") || country.ToUpper().Contains("GRENADA") || country.ToUpper().Contains("GUADELOUPE") || country.ToUpper().Contains("GUATEMALA") || country.ToUpper().Contains("HAITI") || country.ToUpper().Contains("HONDURAS") || country.ToUpper().Contains("JAMAICA") || country.ToUpper().Contains("MARTINIQUE") || country.ToUpper().Contains("MEXICO") || country.ToUpper().Contains("MONTSERRAT") || country.ToUpper().Contains("NICARAGUA") || country.ToUpper().Contains("PANAMA") || country.ToUpper().Contains("PUERTO RICO") || country.ToUpper().Contains("BONAIRE, SINT EUSTATIUS, AND SABA") || country.ToUpper().Contains("SAINT BARTHÉLEMY") || country.ToUpper().Contains("SAINT BARTHELEMY") || country.ToUpper().Contains("ST KITTS AND NEVIS") || country.ToUpper().Contains("SAINT LUCIA") || country.ToUpper().Contains("SAINT MARTIN") || country.ToUpper().Contains("SAINT PIERRE AND MIQUELON") || country.ToUpper().Contains("ST VINCENT AND GRENADINES") || country.ToUpper().Contains("SINT MAARTEN") || country.ToUpper().Contains("TRINIDAD AND TOBAGO") || country.ToUpper().Contains("TURKS AND CAICOS ISLANDS") || country.ToUpper().Contains("UNITED STATES") || country.ToUpper().Contains("U.S. VIRGIN ISLANDS") || country.ToUpper().Contains("BONAIRE") || country.ToUpper().Contains("SINT EUSTATIUS") || country.ToUpper().Contains("SABA") || country.ToUpper().Contains("CURACAO") || country.ToUpper().Contains("SAINT BARTHELEMY") || country.ToUpper().Contains("SAINT KITTS AND NEVIS") || country.ToUpper().Contains("SAINT VINCENT AND THE GRENADINES") || country.ToUpper().Contains("UNITED STATES VIRGIN ISLANDS"))
                    {
                        // The Americas and Caribbean share method 1; names this list shares with
                        // earlier branches, such as CANADA, never reach it.
                        methodId = "1";
                    }
                }
                // Flags the chosen method row of prayer id 1; methodId is always one of the
                // literals above, so the concatenation only ever appends a number.
                d.ExecuteQuery("update Prayer set Value = 1 where id =1 and MethodID=" + methodId + ";");
                string angularState = string.Empty;
                // Admin levels and name are joined, stripped of spaces and lowercased, so "Al Ain"
                // anywhere in them yields a string containing "alain". The first matching group
                // decides, and a place matching none stores an empty marker in row 66.
                string locationName = (location.AdminName1 + location.AdminName2 + location.AdminName3 + location.AdminName4 + location.AdminName5 + location.Name).Trim().Replace(" ", "").ToLower();
                if (locationName.Contains("alain") || locationName.Contains("al-ain") || locationName.Contains("mundafinah"))
                {
                    angularState = "alain";
                }
                else if (locationName.Contains("ummalquwain") || locationName.Contains("ummalqaywayn") || locationName.Contains("imaratummalqaywayn"))
                {
                    angularState = "ummalquwain";
                }
                else if (locationName.Contains("khawrfakkan") || locationName.Contains("khorfakkan") || locationName.Contains("khor'fakkan"))
                {
                    angularState = "khawrfakkan";
                }
                else if (locationName.Contains("ajman"))
                {
                    angularState = "ajman";
                }


                // Numbers are written with the invariant culture so a locale with decimal commas
                // cannot put 24,5 into the SQL.
                string sqlString = "update Praysettings set value =" + location.Latitude.ToString(CultureInfo.InvariantCulture) + " where id =22;";
                string sqlString1 = "update Praysettings set value =" + location.Longitude.ToString(CultureInfo.InvariantCulture) + " where id =23;";
                string sqlString2 = "update Praysettings set value =" + location.Timezone.ToString(CultureInfo.InvariantCulture) + " where id =24;";
                // An empty country or name becomes XXXX and an empty admin level a run of #
                // characters, so these rows never hold an empty string.
                string sqlString3 = "update Praysettings set value ='" + (location.Country == string.Empty ? "XXXX" : location.Country.Replace("'", "''")) + "' where id =58;";
                string sqlString4 = "update Praysettings set value ='" + (location.Name == string.Empty ? "XXXX" : location.Name.Replace("'", "''")) + "' where id =59;";
                string sqlString5 = "update Praysettings set value ='" + (location.AdminName1 == string.Empty ? "#########" : location.AdminName1.Replace("'", "''")) + "' where id =60;";
                string sqlString6 = "update Praysettings set value ='" + (location.AdminName2 == string.Empty ? "#########" : location.AdminName2.Replace("'", "''")) + "' where id =61;";
                string sqlString7 = "update Praysettings set value ='" + (location.AdminName3 == string.Empty ? "#########" : location.AdminName3.Replace("'", "''")) + "' where id =62;";
                string sqlString8 = "update Praysettings set value ='" + (location.AdminName4 == string.Empty ? "#########" : location.AdminName4.Replace("'", "''")) + "' where id =63;";
                string sqlString9 = "update Praysettings set value ='" + (location.AdminName5 == string.Empty ? "#########" : location.AdminName5.Replace("'", "''")) + "' where id =64;";
                // Row 57 stores the offset in force when the location was set, index 1 of
                // GetGMTNet, beside the standard offset in row 24.
                string sqlString10 = "update Praysettings set value =" + location.DSTTimezone.ToString(CultureInfo.InvariantCulture) + " where id =57;";
                // Display name for row 52: the name, then admin levels 2 and 1 when present, each
                // after a comma. A place whose level 2 is empty and whose level 1 is a region is
                // stored as "Name, Region".
                string sqlString11 = "update Praysettings set value ='" + location.Name.Replace("'", "''") + (location.AdminName2.Replace("'", "''") == string.Empty ? "" : ", " + location.AdminName2.Replace("'", "''")) + (location.AdminName1.Replace("'", "''") == string.Empty ? "" : ", " + location.AdminName1.Replace("'", "''")) + "' where id =52;";
                string sqlString12 = "update Prayer set value = 1 where id = 15 and methodid =0;";
                // Timezone minus DSTTimezone is 0 outside the saving period and minus the saving
                // inside it: with offsets 1 and 2 the text is "Auto   [-1 hrs right now]", while
                // DaylightSavingAlert later rewrites the same row with a positive figure.
                string sqlString13 = "update prayer set description = 'Auto   [" + (location.Timezone - location.DSTTimezone >= 0 ? "+" : "") + (location.Timezone - location.DSTTimezone).ToString(CultureInfo.InvariantCulture) + " hrs right now]' where id =15 and methodid =0;";
                // Row 65 receives the zone id that DaylightSavingAlert reads back; a null id is
                // stored as empty.
                string sqlString14 = "update PRAYSETTINGS set value ='" + (location.TimezoneId ?? string.Empty).Replace("'", "''") + "' where id=65;";
                string sqlString15 = "update PRAYSETTINGS set value ='" + angularState + "' where id=66;";
                d.ExecuteQuery(sqlString);
                d.ExecuteQuery(sqlString1);
                d.ExecuteQuery(sqlString2);
                d.ExecuteQuery(sqlString3);
                d.ExecuteQuery(sqlString4);
                d.ExecuteQuery(sqlString5);
                d.ExecuteQuery(sqlString6);
                d.ExecuteQuery(sqlString7);
                d.ExecuteQuery(sqlString8);
                d.ExecuteQuery(sqlString9);
                d.ExecuteQuery(sqlString10);
                d.ExecuteQuery(sqlString11);
                // Auto becomes the only selected daylight-saving row.
                d.ExecuteQuery("update Prayer set value = 0 where id = 15;");
                d.ExecuteQuery(sqlString12);
                d.ExecuteQuery(sqlString14);
                d.ExecuteQuery(sqlString13);
                d.ExecuteQuery(sqlString15);
                // Set after all rows are written, so StartMainActivity sees non-zero coordinates
                // only once the location is saved.
                MyGlobals.Latitude = location.Latitude;
                MyGlobals.Longitude = location.Longitude;
                d = null;
            }
        }

        /// <summary>
        /// Requires both the GPS and the network provider to be on; with either off, Fix shows the
        /// location settings button. It also stores the LocationManager in locMgr, which
        /// RequestLocation and RemoveUpdates use.
        /// </summary>
        public bool IsLocationEnabled()
        {
            locMgr = context.GetSystemService(Context.LocationService) as LocationManager;
            bool isNetworkEnabled = locMgr.IsProviderEnabled(LocationManager.NetworkProvider);
            bool isGPSEnabled = locMgr.IsProviderEnabled(LocationManager.GpsProvider);
            return isGPSEnabled & isNetworkEnabled;
        }

        /// <summary>
        /// Asks the best enabled provider for coarse accuracy at medium power, with updates every
        /// 5000 ms or 10 m and this object as listener. With no matching provider nothing is
        /// requested and Fix's wait runs out after 30 s. Exceptions, such as a missing permission,
        /// are swallowed with the same outcome.
        /// </summary>
        private void RequestLocation()
        {
            try
            {
                Criteria locationCriteria = new Criteria();
                locationCriteria.Accuracy = Accuracy.Coarse;
                locationCriteria.PowerRequirement = Power.Medium;
                string locationProvider = locMgr.GetBestProvider(locationCriteria, true);

                if (locationProvider != null)
                {
                    locMgr.RequestLocationUpdates(locationProvider, 5000, 10, this);
                }
            }
            catch (Exception x)
            {

            }


        }

        /// <summary>
        /// Searches place names through GeoNames and returns up to 100 matches built like GetName's
        /// result, or null when nothing is found, the network is off or anything fails; each of
        /// those cases leaves a short reason in DynamicString. The empty and offline cases return
        /// only after a two-second delay.
        /// </summary>
        private async Task<List<MyLocation>> GetLatLngFromName(string name)
        {
            List<MyLocation> SearchedCities = null;
            try
            {
                if (IsNetworkAvailable())
                {
                    // The name is encoded, so spaces and characters such as & stay within the query.
                    JsonValue json = await GetJsonAsync("http://api.geonames.org/searchJSON?q=" + System.Uri.EscapeDataString(name) + "&maxRows=100&username=YOUR_GEONAMES_USERNAME&style=full");


                    JsonValue places = json["geonames"];
                    // Every returned place becomes a candidate; the order is the service's, and
                    // the list adapter in Fix shows it unchanged.
                    if (places.Count > 0)
                    {
                        SearchedCities = new List<MyLocation>();
                        for (int i = 0; i < places.Count; i++)
                        {
                            MyLocation loc = new MyLocation((double)places[i]["lat"], (double)places[i]["lng"], RemoveDiacritics((string)places[i]["name"]), RemoveDiacritics((string)places[i]["adminName1"]), RemoveDiacritics((string)places[i]["adminName2"]), RemoveDiacritics((string)places[i]["adminName3"]), RemoveDiacritics((string)places[i]["adminName4"]), RemoveDiacritics((string)places[i]["adminName5"]), (double)places[i]["timezone"]["gmtOffset"], RemoveDiacritics((string)places[i]["countryName"]), (double)places[i]["timezone"]["dstOffset"], RemoveDiacritics((string)places[i]["timezone"]["timeZoneId"]));
                            SearchedCities.Add(loc);
                        }
                    }
                    else
                    {
                        await Task.Delay(TimeSpan.FromSeconds(2));
                        DynamicString = "No location found";
                    }
                }
                else
                {
                    await Task.Delay(TimeSpan.FromSeconds(2));
                    DynamicString = "Internet is off, try again";
                }
            }
            catch (Exception x)
            {
                // Any failure, including a null response from GetJsonAsync, lands here and the
                // method returns null.
                DynamicString = "Connection timeout, Try Again";
            }
            return SearchedCities;
        }
        /// <summary>
        /// Asks for fine and coarse location with request code 5, the same code Fix uses, only when
        /// fine location is not yet granted.
        /// </summary>
        public void CheckLocationPermission()
        {
            if (context.CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted)
            {
                context.RequestPermissions(new string[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }, 5);
            }
        }
        /// <summary>
        /// Calls IsLocationEnabled for its assignment of locMgr; the returned flag is discarded.
        /// </summary>
        public void FlashLocationFix(int ScreenId)
        {
            IsLocationEnabled();
        }
        /// <summary>
        /// Builds and runs the location dialog. The spinner picks Locate Me or city search, and the
        /// action button's label doubles as the state: Locate Me and Search start a lookup, Set
        /// saves the current location and leaves. Locate Me requests one fix and polls the fields
        /// the listener fills; search lists results and saves the picked one. Saving writes
        /// timetable and location, schedules the next alarm and enters the settings chain.
        /// </summary>
        public void Fix(int index)
        {
            MyGlobals.ShowNext = true;
            Dialog dialog1 = null;

            try
            {

                // Screen 0 uses the default dialog style, other screens the custom theme.
                if (ScreenID == 0)
                {
                    dialog1 = new Dialog(context);
                }
                else
                {
                    dialog1 = new Dialog(context, Resource.Style.CustomTheme);
                }
                dialog1.RequestWindowFeature((int)WindowFeatures.NoTitle);
                dialog1.SetContentView(Resource.Layout.Alert_1a);
                // Neither the back key nor an outside touch closes the dialog; only the buttons
                // and code call Cancel.
                dialog1.SetCancelable(false);
                dialog1.SetCanceledOnTouchOutside(false);
            }
            catch (Exception exx)
            {

            }

            // On screen 0 the dialog is transparent and undimmed; index 0 also hides the
            // instruction and command panels. The window is moved 160 pixels down unless the
            // previous attempt on this instance timed out.
            if (ScreenID == 0)
            {
                if (index == 0)
                {

                    dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionMyself).Visibility = ViewStates.Gone;
                    dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionMyself2).Visibility = ViewStates.Gone;
                    dialog1.FindViewById<LinearLayout>(Resource.Id.llCommand).Visibility = ViewStates.Gone;
                    dialog1.FindViewById<LinearLayout>(Resource.Id.LlInstructionMosque).Visibility = ViewStates.Gone;
                    dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionMyself1).Visibility = ViewStates.Gone;
                    dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionCustomer).Visibility = ViewStates.Gone;

                    dialog1.FindViewById<LinearLayout>(Resource.Id.outerLinearLayout).SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
                    dialog1.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
                    dialog1.Window.ClearFlags(WindowManagerFlags.DimBehind);
                    var layout = dialog1.Window.Attributes;
                    layout.Y = !error ? layout.Y + 160 : layout.Y;
                    dialog1.Window.Attributes = layout;
                }
                else
                {
                    dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionMyself).Visibility = ViewStates.Gone;
                    dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionMyself2).Visibility = ViewStates.Gone;
                    dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionMyself1).Visibility = ViewStates.Gone;

                    dialog1.Window.ClearFlags(WindowManagerFlags.DimBehind);
                    var layout = dialog1.Window.Attributes;
                    layout.Y = !error ? layout.Y + 160 : layout.Y;
                    dialog1.Window.Attributes = layout;
                }
            }

            // Position 0 of the spinner is the Locate Me path and position 1 the city search, as
            // the click and selection handlers below test.
            var adapter = ArrayAdapter.CreateFromResource(context, Resource.Array.location_how, Android.Resource.Layout.SimpleSpinnerDropDownItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            Android.Widget.Spinner spn1 = dialog1.FindViewById<Android.Widget.Spinner>(Resource.Id.spinner1);
            spn1.Adapter = adapter;
            var timeZoneAdapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleSpinnerItem, Java.Util.TimeZone.GetAvailableIDs());
            Database d = new Database();
            // Screen 0 starts from the caller's index; other screens restore row 25 of
            // Praysettings, which the save at the end of the click handler writes.
            if (ScreenID == 0)
            {
                spn1.SetSelection(index);
            }
            else
            {
                int lastLocationMethod = d.GetIntQuery("Select value from Praysettings where id =25;");
                spn1.SetSelection(lastLocationMethod);
            }
            // Row 52 holds the display name saved by UpdateLocationParameters; a blank value keeps
            // the line hidden.
            string LastLocationName = d.GetStringQuery("Select value from Praysettings where id =52;");

            if (!string.IsNullOrEmpty(LastLocationName.Trim()))
            {
                dialog1.FindViewById<MyTextView>(Resource.Id.tvLastLocationName).Visibility = ViewStates.Visible;
                dialog1.FindViewById<MyTextView>(Resource.Id.tvLastLocationName).Text = "Current Location: " + LastLocationName;
            }
            d = null;

            // The click handler reads this label back to choose its action, so these strings must
            // match the comparisons there exactly.
            if (spn1.SelectedItemPosition == 0)
            {
                dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text = "Locate Me";
            }
            else
            {
                dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text = "Search";
            }
            LinearLayout NetworkEnabler = dialog1.FindViewById<LinearLayout>(Resource.Id.networkEnabler);
            MyTextView DynamicText = dialog1.FindViewById<MyTextView>(Resource.Id.tvLastLocationName);
            // Opens the system location settings with request code 5 and closes this dialog; the
            // dialog is not reopened here.
            dialog1.FindViewById<LinearLayout>(Resource.Id.networkButton).Click += delegate
            {
                Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                context.StartActivityForResult(intent, 5);
                dialog1.Cancel();
            };
            string LocName = string.Empty;
            double lat = 0;
            double lng = 0;
            double tmz = 0;


            NetworkEnabler.Visibility = ViewStates.Gone;
            SearchedCitiesListAdapter Adapter = null;
            dialog1.FindViewById<ListView>(Resource.Id.alert1_list).Visibility = ViewStates.Gone;
            // exit is set by a handler run that has saved a location; ClickPerformed is true only
            // while the automatic PerformClick inside the handler is running.
            bool exit = false;
            bool ClickPerformed = false;
            // Async handler: each press runs up to its first await and continues later, so two
            // runs can overlap and share exit, location and the label. A PerformClick from inside
            // one run starts a nested run that proceeds to its own first await before the outer
            // run continues.
            dialog1.FindViewById<LinearLayout>(Resource.Id.buttonOk).Click += async delegate
            {
                exit = false;
                LocationByNetwork = false;

                if (spn1.SelectedItemPosition == 0)
                {
                    // On API 23 and above a missing fine-location permission is requested with
                    // code 5 and the dialog is closed; the user has to open it again after
                    // granting.
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 23 && context.CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted)
                    {
                        context.RequestPermissions(new string[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }, 5);
                        dialog1.Cancel();
                    }
                    else
                    {
                        if (dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text == "Locate Me")
                        {
                            error = false;
                            DynamicText.Visibility = ViewStates.Visible;
                            DynamicText.Text = "Searching your location...";

                            // Both providers must be on, as IsLocationEnabled requires; otherwise
                            // the network button appears and no location request is made.
                            if (!IsLocationEnabled())
                            {
                                DynamicText.Text = "Location access needed";
                                NetworkEnabler.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                // The label is disabled while the waits below run and re-enabled
                                // after them, whatever the outcome.
                                dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Enabled = false;
                                RequestLocation();

                                Stopwatch sw = new Stopwatch();
                                sw.Start();
                                // Waits for OnLocationChanged to fill both coordinates. Each pass
                                // steps the dots through ten 10 ms delays, so a pass takes at
                                // least 100 ms, and the stopwatch ends the wait after 30 s.
                                while (location.Latitude == 0 || location.Longitude == 0)
                                {
                                    DynamicText.Text = ".";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));
                                    DynamicText.Text = ". . .";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));
                                    DynamicText.Text = ". . . . .";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));
                                    DynamicText.Text = ". . . . . . .";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));
                                    DynamicText.Text = ". . . . . . . . .";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));
                                    DynamicText.Text = ". . . . . . . . . . .";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));
                                    DynamicText.Text = ". . . . . . . . . . . . .";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));
                                    DynamicText.Text = ". . . . . . . . . . . . . . .";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));
                                    DynamicText.Text = ". . . . . . . . . . . . . . . . .";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));
                                    DynamicText.Text = ". . . . . . . . . . . . . . . . . . .";
                                    await Task.Delay(TimeSpan.FromMilliseconds(10));

                                    if (sw.ElapsedMilliseconds > 30000)
                                    {
                                        break;
                                    }
                                }
                                sw.Stop();
                                sw.Reset();

                                // A fix arrived: wait for the listener to finish reverse geocoding
                                // and then the timetable download, each wait again capped at 30 s.
                                if (location.Latitude != 0 || location.Longitude != 0)
                                {
                                    sw.Start();
                                    // GetNameResponse turns true once GetName returns, which takes
                                    // at most its single 12 s request plus parsing.
                                    while (!GetNameResponse)
                                    {
                                        DynamicText.Text = "-";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));
                                        DynamicText.Text = "- - -";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));
                                        DynamicText.Text = "- - - - -";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));
                                        DynamicText.Text = "- - - - - - -";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));
                                        DynamicText.Text = "- - - - - - - - -";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));
                                        DynamicText.Text = "- - - - - - - - - - -";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));
                                        DynamicText.Text = "- - - - - - - - - - - - -";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));
                                        DynamicText.Text = "- - - - - - - - - - - - - - -";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));
                                        DynamicText.Text = "- - - - - - - - - - - - - - - - -";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));
                                        DynamicText.Text = "- - - - - - - - - - - - - - - - - - -";
                                        await Task.Delay(TimeSpan.FromMilliseconds(10));

                                        if (sw.ElapsedMilliseconds > 30000)
                                        {
                                            break;
                                        }
                                    }
                                    sw.Stop();
                                    sw.Reset();

                                    if (location.Latitude != 0 || location.Longitude != 0)
                                    {
                                        sw.Start();
                                        // GetMCWResponse follows GetMCW's two requests, up to
                                        // about 24 s; if this wait ends first, OnlineMCW can still
                                        // be null when Set saves, and the earlier timetable rows
                                        // then stay.
                                        while (!GetMCWResponse)
                                        {
                                            DynamicText.Text = ".";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                                            DynamicText.Text = ". . .";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                                            DynamicText.Text = ". . . . .";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                                            DynamicText.Text = ". . . . . . .";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                                            DynamicText.Text = ". . . . . . . . .";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                                            DynamicText.Text = ". . . . . . . . . . .";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                                            DynamicText.Text = ". . . . . . . . . . . . .";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                                            DynamicText.Text = ". . . . . . . . . . . . . . .";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                                            DynamicText.Text = ". . . . . . . . . . . . . . . . .";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                                            DynamicText.Text = ". . . . . . . . . . . . . . . . . . .";
                                            await Task.Delay(TimeSpan.FromMilliseconds(10));

                                            if (sw.ElapsedMilliseconds > 30000)
                                            {
                                                break;
                                            }
                                        }
                                        sw.Stop();
                                    }

                                    // From now on a press saves: the Set branch writes OnlineMCW
                                    // and the location.
                                    dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text = "Set";

                                    // Screen 0 saves without waiting for the user. The nested run
                                    // stops at its 10 ms delay and returns, ClickPerformed is
                                    // cleared, and when that run resumes it sets exit with the
                                    // flag already false, so it carries out the save and
                                    // navigation itself.
                                    if (ScreenID == 0)
                                    {
                                        ClickPerformed = true;
                                        dialog1.FindViewById<LinearLayout>(Resource.Id.buttonOk).PerformClick();
                                        ClickPerformed = false;
                                    }

                                    if (string.IsNullOrEmpty(location.Name))
                                    {
                                        DynamicText.Text = "Location parameters found";
                                    }
                                    else
                                    {
                                        // Shows the name with the admin levels present, such as
                                        // "Town, District, Region", or a generic message when
                                        // geocoding found no name.
                                        DynamicText.Text = location.Name + (location.AdminName2 == string.Empty ? "" : ", " + location.AdminName2) + (location.AdminName1 == string.Empty ? "" : ", " + location.AdminName1);
                                    }


                                }
                                else
                                {
                                    // No fix within 30 s: the failure is recorded in error, and
                                    // listening stops so a late fix cannot change location after
                                    // the message.
                                    error = true;
                                    DynamicText.Text = "Timeout, Check your network and try again";
                                    locMgr.RemoveUpdates(this);
                                }
                            }
                            dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Enabled = true;
                        }
                        else if (dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text == "Set")
                        {
                            DynamicText.Text = "updating prayer times...";
                            await Task.Delay(TimeSpan.FromMilliseconds(10));
                            // OnlineMCW was filled by the listener; a failed download leaves it
                            // null and the earlier timetable rows stay in place.
                            if (OnlineMCW != null)
                            {
                                UpdateMCW(OnlineMCW);
                            }
                            UpdateLocationParameters(location);
                            exit = true;
                        }
                        if (error && ScreenID == 0)
                        {
                            dialog1.FindViewById<LinearLayout>(Resource.Id.LlInstructionMosque).Visibility = ViewStates.Visible;
                        }
                    }
                }
                else if (spn1.SelectedItemPosition == 1)
                {
                    // City search path; a blank or whitespace-only entry only prompts for text.
                    EditText loc = dialog1.FindViewById<EditText>(Resource.Id.editText1);

                    if (!string.IsNullOrEmpty(loc.Text) && !string.IsNullOrWhiteSpace(loc.Text))
                    {
                        if (dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text == "Search")
                        {
                            InputMethodManager manager = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
                            manager.HideSoftInputFromWindow(loc.WindowToken, HideSoftInputFlags.None);

                            if (IsNetworkAvailable())
                            {
                                DynamicText.Text = "Searching...";
                                DynamicText.Visibility = ViewStates.Visible;
                                // Each Search press clears the previous results and hides the old
                                // list before the new request.
                                LocName = string.Empty;
                                lat = 0;
                                lng = 0;
                                tmz = 0;
                                ListView mylist = dialog1.FindViewById<ListView>(Resource.Id.alert1_list);
                                mylist.Visibility = ViewStates.Gone;

                                // The adapter receives the dialog together with the results and
                                // keeps the picked index that the Set branch reads; a null list
                                // means no match, no network or a failed request.
                                List<MyLocation> SearchedCities = await GetLatLngFromName(loc.Text.Trim());
                                if (SearchedCities != null)
                                {
                                    Adapter = new SearchedCitiesListAdapter(dialog1, SearchedCities);
                                    mylist.Visibility = ViewStates.Visible;

                                    mylist.Adapter = Adapter;
                                    DynamicText.Text = "Scroll down for more locations";
                                }
                                else
                                {
                                    DynamicText.Text = "Location not found";
                                }
                            }
                            else
                            {
                                DynamicText.Text = "Internet is off, turn on and try again";
                            }
                        }
                        else if (dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text == "Set")
                        {
                            // On screen 0 opened with index 1, the panels hidden at start for
                            // index 0 are hidden now instead, and the window is made transparent
                            // and undimmed.
                            if (ScreenID == 0 && index == 1)
                            {
                                dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionMyself).Visibility = ViewStates.Gone;
                                dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionMyself2).Visibility = ViewStates.Gone;
                                dialog1.FindViewById<LinearLayout>(Resource.Id.llCommand).Visibility = ViewStates.Gone;
                                dialog1.FindViewById<LinearLayout>(Resource.Id.LlInstructionMosque).Visibility = ViewStates.Gone;
                                dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionMyself1).Visibility = ViewStates.Gone;
                                dialog1.FindViewById<LinearLayout>(Resource.Id.llInstructionCustomer).Visibility = ViewStates.Gone;

                                dialog1.FindViewById<LinearLayout>(Resource.Id.outerLinearLayout).SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
                                dialog1.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
                                dialog1.Window.ClearFlags(WindowManagerFlags.DimBehind);
                            }

                            // The picked result replaces the shared location object as a whole;
                            // from here the save uses this search result, not any earlier fix.
                            location = ObjectTypeHelper.Cast<MyLocation>(Adapter.GetItem(Adapter.SelectedIndex));
                            // The offsets from the search response are replaced with values from
                            // the device's zone database for the result's zone id, computed for
                            // the current moment, the same way the listener does.
                            var tmzData = GetGMTNet(location.TimezoneId);
                            location.Timezone = tmzData[0];
                            location.DSTTimezone = tmzData[1];
                            location.SupportsDST = tmzData[2] != 0;
                            if (ScreenID == 0)
                            {
                                DynamicText.Text = "We're setting things up for you";
                            }
                            else
                            {
                                DynamicText.Text = "applying changes....";
                            }

                            // Unlike Locate Me, the timetable is downloaded within this press; the
                            // dialog stays open until both requests finish or time out.
                            OnlineMCW = await GetMCW(location);
                            if (OnlineMCW != null)
                            {
                                UpdateMCW(OnlineMCW);
                            }
                            UpdateLocationParameters(location);
                            exit = true;
                        }
                    }
                    else
                    {
                        DynamicText.Visibility = ViewStates.Visible;
                        DynamicText.Text = "Type something in textbox";
                    }
                }


                // The shared finish runs once a run has saved, and is skipped while the automatic
                // PerformClick is still running.
                if (exit && !ClickPerformed)
                {
                    Database d1 = new Database();
                    // Stores the spinner position so the next Fix on a screen other than 0 starts
                    // on the same method.
                    d1.ExecuteQuery("update Praysettings set value = " + spn1.SelectedItemPosition + " where id =25;");

                    Intializer i = new Intializer();
                    // Schedules the next alarm from the newly saved settings before the dialog
                    // chain starts.
                    i.SetNextAlarm(context, 666);


                    dialog1.Cancel();

                    // Row 25 of the settings table, a different table from the Praysettings row 25
                    // written above, is set to 1 both here and by screen 0's cancel without a
                    // location.
                    string sqlString = "update settings set value =1 where id =25;";

                    d1.ExecuteQuery(sqlString);
                    d = null;

                    StartMainActivity();
                }
            };

            // Screen 0 never just closes: with a fix it saves by relabelling the button Set and
            // pressing it; with no fix it sets row 25 of settings and moves on without saving a
            // location. Other screens only close the dialog.
            dialog1.FindViewById<LinearLayout>(Resource.Id.cancelButton).Click += delegate
            {
                if (ScreenID == 0)
                {

                    if (location.Latitude != 0 || location.Longitude != 0)
                    {
                        dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text = "Set";
                        dialog1.FindViewById<LinearLayout>(Resource.Id.buttonOk).PerformClick();
                        return;
                    }

                }


                if (ScreenID == 0)
                {
                    if (location.Latitude == 0 || location.Longitude == 0)
                    {
                        Database d1 = new Database();

                        d1.ExecuteQuery("update settings set value =1 where id =25;");

                        d = null;
                        StartMainActivity();
                        return;
                    }
                }
                dialog1.Cancel();
            };
            MyTextView LocationDesc = dialog1.FindViewById<MyTextView>(Resource.Id.tvLocationDesc);
            var City = dialog1.FindViewById<LinearLayout>(Resource.Id.llCommand);

            // Selecting a method updates the description, shows the city box only for search and
            // resets the label, which also drops a pending Set from the other method.
            spn1.ItemSelected += (sender2, e2) =>
            {
                if (e2.Position == 0)
                {
                    LocationDesc.Text = "Gets accurate location from network provider via internet.";
                    City.Visibility = ViewStates.Gone;
                    dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text = "Locate Me";
                }
                else if (e2.Position == 1)
                {
                    LocationDesc.Text = "Gets location from internet by searching entered city name";
                    City.Visibility = ViewStates.Visible;
                    dialog1.FindViewById<MyTextView>(Resource.Id.timeXtv).Text = "Search";
                }
            };


            dialog1.Show();

            // Screen 0 starts the chosen method at once by pressing the action button; with index
            // 0 this begins locating.
            if (ScreenID == 0)
            {
                dialog1.FindViewById<LinearLayout>(Resource.Id.buttonOk).PerformClick();
            }
        }
        /// <summary>
        /// Called by LocationManager for the fix requested in RequestLocation. It fills the shared
        /// location in steps: coordinates and device zone first, then names and zone from GetName,
        /// then the timetable from GetMCW, raising GetNameResponse and GetMCWResponse as each step
        /// ends so Fix's loops can move on. Updates are removed at the end, so one fix serves the
        /// session.
        /// </summary>
        async void ILocationListener.OnLocationChanged(Location location)
        {
            // Both flags are cleared first so Fix does not act on results left from an earlier
            // fix.
            GetNameResponse = false;
            GetMCWResponse = false;

            this.location.Latitude = location.Latitude;
            this.location.Longitude = location.Longitude;
            // Until the geocoder answers, the location assumes the device zone; GetGMTNet with an
            // empty id uses the same zone.
            this.location.TimezoneId = System.TimeZoneInfo.Local.Id;
            var tmzData1 = GetGMTNet(string.Empty);
            this.location.Timezone = tmzData1[0];
            this.location.DSTTimezone = tmzData1[1];
            this.location.SupportsDST = tmzData1[2] != 0;
            MyLocation lResult = await GetName(location.Latitude, location.Longitude);
            // Raised even when GetName returned null; Fix then proceeds with the device zone and
            // no names.
            GetNameResponse = true;
            if (lResult != null)
            {

                // Offsets are recomputed only when the place's zone id differs from the device
                // zone, such as a device set to another zone than the place; the service's own
                // offsets in lResult are not used.
                if (lResult.TimezoneId != this.location.TimezoneId)
                {
                    var tmzData = GetGMTNet(lResult.TimezoneId);
                    this.location.Timezone = tmzData[0];
                    this.location.DSTTimezone = tmzData[1];
                    this.location.SupportsDST = tmzData[2] != 0;
                    this.location.TimezoneId = lResult.TimezoneId;
                }

                this.location.Name = lResult.Name;
                this.location.AdminName1 = lResult.AdminName1;
                this.location.AdminName2 = lResult.AdminName2;
                this.location.AdminName3 = lResult.AdminName3;
                this.location.AdminName4 = lResult.AdminName4;
                this.location.AdminName5 = lResult.AdminName5;
                this.location.Country = lResult.Country;
            }

            // Uses the final zone id and coordinates of the shared location; the result, null on
            // failure, is what the Set branch later saves.
            OnlineMCW = await GetMCW(this.location);
            GetMCWResponse = true;

            // Updates stop only after both lookups have finished.
            locMgr.RemoveUpdates(this);
        }
        /// <summary>
        /// Provider and status callbacks are required by ILocationListener and do nothing; a
        /// provider turned off during the wait just lets Fix's 30 s timeout run out.
        /// </summary>
        void ILocationListener.OnProviderDisabled(string provider)
        {
        }
        void ILocationListener.OnProviderEnabled(string provider)
        {
        }
        void ILocationListener.OnStatusChanged(string provider, Availability status, Bundle extras)
        {
        }

        /// <summary>
        /// Calls made through IDisposable reach this empty body, which releases nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
        }
    }
}
