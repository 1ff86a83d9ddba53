/*
 * Holds the registration form sent to the register endpoint and shapes it for Json.NET
 * serialization. The constructor stores a live and a test address on the inherited Uri properties.
 * Each string property pairs a private backing field with a getter that turns null into an empty
 * string. JsonProperty attributes fix the wire key for every value and mark which keys the payload
 * must carry; the two int flags are written as numbers.
 */
using Newtonsoft.Json;
using System;

namespace GarsaVo.Requests
{
    /// <summary>
    /// The string here sets the contract's Id in Json.NET; it does not wrap the serialized body
    /// under a registration key.
    /// </summary>
    [JsonObject("registration")]
    public class RegisterRequest : Request
    {
        /// <summary>
        /// Both endpoints are fixed at compile time; the constructor turns them into Uri objects
        /// for every instance.
        /// </summary>
        const string LiveRequestUri = "https://live-rest.example/tools/register";
        const string TestRequestUri = "https://test-rest.example/tools/register";

        /// <summary>
        /// Fields start as empty strings, and every getter below also returns an empty string for
        /// null, so a serialized request never holds a null string.
        /// </summary>
        string title = string.Empty;
	    string firstName = string.Empty;
        string lastName = string.Empty;
        string countryOfResidence = string.Empty;
        string jobTitle = string.Empty;
        string jobRole = string.Empty;
        string address1 = string.Empty;
        string address2 = string.Empty;
        string city = string.Empty;
        string provice = string.Empty;
        string postCode = string.Empty;
        string country = string.Empty;
        string addressContactNumber = string.Empty;
        string soldTo = string.Empty;
        string companyName = string.Empty;
        string companyWebsite = string.Empty;
        string universityName = string.Empty;
        string universityAbbreviation = string.Empty;
        string universityCity = string.Empty;
        string universityDept = string.Empty;	   
	    string emailAddress = string.Empty;
	    string password = string.Empty;
	    string confirmPassword = string.Empty;
	    string username = string.Empty;

	    /// <summary>
	    /// Every new request carries both addresses; nothing in this class chooses between them.
	    /// </summary>
	    public RegisterRequest()
	    {
		    TestUri = new Uri(TestRequestUri);
		    LiveUri = new Uri(LiveRequestUri);
	    }

	    /// <summary>
	    /// Required.Always makes Json.NET throw when the value is null on writing or absent on
	    /// reading. The getter rules out the first case: after Title = null the field holds null,
	    /// IsNullOrEmpty is true and "" comes back, so the JSON gets "title": "" and the
	    /// requirement only guarantees the key, not its content.
	    /// </summary>
	    [JsonProperty("title", Required = Required.Always)]
	    public string Title
	    {
		    get { return !String.IsNullOrEmpty(title) ? title : ""; }
		    set { title = value; }
	    }

	    [JsonProperty("firstName", Required = Required.Always)]
	    public string FirstName
	    {
		    get { return !String.IsNullOrEmpty(firstName) ? firstName : ""; }
		    set { firstName = value; }
	    }
        [JsonProperty("lastName", Required = Required.Always)]
        public string LastName
        {
	        get { return !String.IsNullOrEmpty(lastName) ? lastName : ""; }
	        set { lastName = value; }
        }

	    [JsonProperty("countryOfResidence", Required = Required.Always)]
	    public string CountryOfResidence
	    {
		    get { return !String.IsNullOrEmpty(countryOfResidence) ? countryOfResidence : ""; }
		    set { countryOfResidence = value; }
	    }

	    /// <summary>
	    /// Optional keys like this one have no Required setting, yet their getters still emit an
	    /// empty string, so optional and required string keys are produced the same way.
	    /// </summary>
	    [JsonProperty("jobTitle")]
	    public string JobTitle
	    {
		    get { return !String.IsNullOrEmpty(jobTitle) ? jobTitle : ""; }
		    set { jobTitle = value; }
	    }

	    [JsonProperty("jobRole", Required = Required.Always)]
	    public string JobRole
	    {
		    get { return !String.IsNullOrEmpty(jobRole) ? jobRole : ""; }
		    set { jobRole = value; }
	    }

	    [JsonProperty("addressLine1")]
	    public string Address1
	    {
		    get { return !String.IsNullOrEmpty(address1) ? address1 : ""; }
		    set { address1 = value; }
	    }
        [JsonProperty("addressLine2")]
        public string Address2
        {
	        get { return !String.IsNullOrEmpty(address2) ? address2 : ""; }
	        set { address2 = value; }
        }

	    [JsonProperty("city")]
	    public string AddressCity
	    {
		    get { return !String.IsNullOrEmpty(city) ? city : ""; }
		    set { city = value; }
	    }

	    /// <summary>
	    /// The wire key comes from the JsonProperty string, not the property or field name:
	    /// renaming the property leaves the payload unchanged, while editing the string changes
	    /// what is sent.
	    /// </summary>
	    [JsonProperty("province")]
	    public string AddresProvince
	    {
		    get { return !String.IsNullOrEmpty(provice) ? provice : ""; }
		    set { provice = value; }
	    }

	    [JsonProperty("postCode")]
	    public string AddressPostCode
	    {
		    get { return !String.IsNullOrEmpty(postCode) ? postCode : ""; }
		    set { postCode = value; }
	    }

	    [JsonProperty("country")]
	    public string AddressCountry
	    {
		    get { return !String.IsNullOrEmpty(country) ? country : ""; }
		    set { country = value; }
	    }

	    [JsonProperty("addressConcactNo")]
	    public string AddressContactNumber
	    {
		    get { return !String.IsNullOrEmpty(addressContactNumber) ? addressContactNumber : ""; }
		    set { addressContactNumber = value; }
	    }

	    [JsonProperty("soldTo")]
	    public string SoldTo
	    {
		    get { return !String.IsNullOrEmpty(soldTo) ? soldTo : ""; }
		    set { soldTo = value; }
	    }
        [JsonProperty("companyName")]
        public string CompanyName
        {
	        get { return !String.IsNullOrEmpty(companyName) ? companyName : ""; }
	        set { companyName = value; }
        }

	    [JsonProperty("companyWebsite")]
	    public string CompanyWebsite
	    {
		    get { return !String.IsNullOrEmpty(companyWebsite) ? companyWebsite : ""; }
		    set { companyWebsite = value; }
	    }

	    [JsonProperty("universityName")]
	    public string UniversityName
	    {
		    get { return !String.IsNullOrEmpty(universityName) ? universityName : ""; }
		    set { universityName = value; }
	    }

	    [JsonProperty("universityAbbreviation")]
	    public string UniversityAbbreviation
	    {
		    get { return !String.IsNullOrEmpty(universityAbbreviation) ? universityAbbreviation : ""; }
		    set { universityAbbreviation = value; }
	    }

	    [JsonProperty("universityCity")]
	    public string UniversityCity
	    {
		    get { return !String.IsNullOrEmpty(universityCity) ? universityCity : ""; }
		    set { universityCity = value; }
	    }

	    [JsonProperty("universityDepartment")]
	    public string UniversityDepartment
	    {
		    get { return !String.IsNullOrEmpty(universityDept) ? universityDept : ""; }
		    set { universityDept = value; }
	    }
        [JsonProperty("emailAddress", Required = Required.Always)]
        public string EmailAddress
        {
	        get { return !String.IsNullOrEmpty(emailAddress) ? emailAddress : ""; }
	        set { emailAddress = value; }
        }

	    [JsonProperty("password", Required = Required.Always)]
	    public string Password
	    {
		    get { return !String.IsNullOrEmpty(password) ? password : ""; }
		    set { password = value; }
	    }

	    /// <summary>
	    /// Nothing in this class compares this value with Password; both are sent as given.
	    /// </summary>
	    [JsonProperty("confirmPassword", Required = Required.Always)]
	    public string ConfirmPassword
	    {
		    get { return !String.IsNullOrEmpty(confirmPassword) ? confirmPassword : ""; }
		    set { confirmPassword = value; }
	    }

	    [JsonProperty("username", Required = Required.Always)]
	    public string Username
	    {
		    get { return !String.IsNullOrEmpty(username) ? username : ""; }
		    set { username = value; }
	    }

	    /// <summary>
	    /// An int with no Required setting: unset it is 0, and it is written as a number, not a
	    /// boolean.
	    /// </summary>
	    [JsonProperty("receiveNewsAndUpdates")]
	    public int RecieveNewsAndUpdates { get; set; }

	    /// <summary>
	    /// JsonRequired is the attribute form of Required.Always, so both mark this key as
	    /// mandatory; a non-nullable int is never null, so the rule bites only when reading, and an
	    /// unset value is sent as 0.
	    /// </summary>
	    [JsonProperty("agreeToTerms", Required = Required.Always)]
	    [JsonRequired]
	    public int AgreeToTerms { get; set; }
    }
}
