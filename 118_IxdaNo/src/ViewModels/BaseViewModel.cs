/*
 * Base for view models that report validation errors to WPF through IDataErrorInfo and raise
 * property-change notifications. When it is built, it uses reflection to collect, for every public
 * property of the concrete type, its ValidationAttribute list and a getter, keyed by property
 * name. Error and the indexer run those attributes against current values only after Validate is
 * turned on, and turning it on or off re-notifies every property so bindings re-query their
 * errors. Error messages are treated as resource keys and translated through the injected mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Collections.Concurrent;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using System.IO.Ports;
using System.Windows;

using IxdaNo.Resources;
using Newtonsoft.Json;

using GarsaVo;
using GarsaVo.Requests;
using GarsaVo.Responses;
using System.Windows.Controls;
using System.Net.Http;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IxdaNo.ViewModels
{
    public abstract class BaseViewModel<T> : IDataErrorInfo, INotifyPropertyChanged, IResourceMapper
    {

        #region PROPERTIES
        /// <summary>
        /// Getters keyed by property name; each call reads the live value through reflection, so
        /// errors always reflect current state.
        /// </summary>
        private readonly Dictionary<string, Func<BaseViewModel<T>, object>> Accessors;
        /// <summary>
        /// Attributes are inherited ones too; a property with none maps to an empty array and so
        /// never produces an error.
        /// </summary>
        private readonly Dictionary<string, ValidationAttribute[]> Validations;

        protected readonly IResourceMapper Mapper;
        protected readonly IApiClient Api;
        #endregion PROPERTIES

        #region METHODS
        public BaseViewModel(IResourceMapper mapper, IApiClient api)
        {
            this.Mapper = mapper;
            this.Api = api;

            // GetType() is the concrete subclass, so derived properties and their attributes are
            // included, not just the base ones.
            this.Validations = this.GetType().GetProperties().ToDictionary(
                p => p.Name,
                p => this.GetValidations(p)
            );

            this.Accessors = this.GetType().GetProperties().ToDictionary(
                p => p.Name,
                p => this.GetAccessor(p)
            );
        }

        public void WriteToLog(params string[] messages)
        {
            Api.WriteToLog(messages);
        }

        private ValidationAttribute[] GetValidations(PropertyInfo property)
        {
            return (ValidationAttribute[])property.GetCustomAttributes(typeof(ValidationAttribute), true);
        }

        private Func<BaseViewModel<T>, object> GetAccessor(PropertyInfo property)
        {
            return viewmodel => property.GetValue(viewmodel);
        }
        #endregion METHODS

        #region IDataErrorInfo
        /// <summary>
        /// Off by default, so a fresh form shows no errors until validation is requested.
        /// </summary>
        private bool validate = false;

        public virtual bool Validate
        {
            get
            {
                return this.validate;
            }
            set
            {
                if (this.validate != value)
                {
                    this.validate = value;

                    this.NotifyPropertyChanged(nameof(Validate));

                    // Raising a change for every property makes bound controls ask the indexer
                    // again, so all error messages appear or disappear at once.
                    foreach (string name in Accessors.Keys)
                    {
                        this.NotifyPropertyChanged(name);
                    }
                }
            }
        }

        public string Error
        {
            get
            {
                // An empty string here means "no errors", which callers compare against to decide
                // whether input is acceptable.
                if (!Validate)
                {
                    return String.Empty;
                }

                // ValidationResult.Success is null, so the filter keeps only failures; each
                // failure's ErrorMessage is looked up as a resource name and the results are
                // joined one per line.
                return string.Join(
                    Environment.NewLine,
                    Validations.SelectMany(kv => kv.Value.Select(v => v.GetValidationResult(Accessors[kv.Key](this), new ValidationContext(this))))
                        .Where(v => v != System.ComponentModel.DataAnnotations.ValidationResult.Success)
                        .Select(v => MapResource<string>(v.ErrorMessage))
                        .ToArray()
                );
            }
        }

        public string this[string propertyName]
        {
            get
            {
                // An unknown propertyName throws from the dictionary lookup only when validation
                // is on; with it off, any name returns empty.
                if (!Validate)
                {
                    return String.Empty;
                }

                return string.Join(
                    Environment.NewLine,
                    Validations[propertyName].Select(v => v.GetValidationResult(Accessors[propertyName](this), new ValidationContext(this)))
                        .Where(v => v != System.ComponentModel.DataAnnotations.ValidationResult.Success)
                        .Select(v => MapResource<string>(v.ErrorMessage))
                        .ToArray()
                );
            }
        }
        #endregion IDataErrorInfo

        #region INotifyPropertyChanged
        /// <summary>
        /// CallerMemberName supplies the calling property's name when no argument is passed.
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion INotifyPropertyChanged

        #region IResourceMapper

        #pragma warning disable CS8603 // Possible null reference return.
		public X MapResource<X>(string name)
        {
            return Mapper.MapResource<X>(name);
        }
		#pragma warning restore CS8603 // Possible null reference return.
        #endregion IResourceMapper
    }
}
