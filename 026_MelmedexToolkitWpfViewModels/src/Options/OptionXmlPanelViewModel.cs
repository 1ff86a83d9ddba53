/*
 * Loads an XML-described panel and keeps the shown content in step with a tree navigator. Setting
 * ContentUri, Serializer or Resources runs Update through the class's own PropertyChanged handler;
 * once all three are non-null, Update deserializes the schema, builds a content view model for
 * each navigator link that names a topic, picks the first content and builds a fresh navigator.
 * Selecting a node later looks its Id up in that table to swap Content, with a placeholder as
 * fallback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema;
using Melmedex.Toolkit.Wpf.ViewModels.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// View model representing an embedded set of options.
    /// </summary>
    public class OptionXmlPanelViewModel : OptionBaseViewModel, IOptionXmlPanelViewModel
    {
        /// <summary>
        /// Maps topic ids to content view models; rebuilt on every Update and read whenever the
        /// navigator selection changes.
        /// </summary>
        private readonly Dictionary<string, IXmlPanelContentViewModel> _contentLookup;
        private Uri _contentUri;
        private IXmlPanelSerializer _serializer;
        private IXmlPanelResources _resources;
        private IOptionVirtualizedTreeViewModel<ITreeNavigatorLinkNode> _navigator;
        private IXmlPanelContentViewModel _activeContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionXmlPanelViewModel"/> class.
        /// </summary>
        public OptionXmlPanelViewModel()
        {
            _contentLookup = new Dictionary<string, IXmlPanelContentViewModel>();
            // From here on, each change to ContentUri, Serializer or Resources reloads the panel;
            // until all three are set, a reload only shows the placeholder.
            PropertyChanged += OnPropertyChanged;

            var emptyContentSchema = new PanelContent()
            {
                Items = new IXmlPanelInline[]
                {
                    new PanelText()
                    {
                        Text = new string[]
                        {
                            "Empty Content Placeholder"
                        }
                    }
                }
            };
            // No setter has run yet, so Resources is still null and the placeholder is built
            // without resources.
            EmptyContent = new XmlPanelContentViewModel(emptyContentSchema, Resources);
        }

        /// <inheritdoc />
        public Uri ContentUri
        {
            get => _contentUri;
            set => SetProperty(ref _contentUri, value);
        }

        /// <inheritdoc />
        public IXmlPanelSerializer Serializer
        {
            get => _serializer;
            set => SetProperty(ref _serializer, value);
        }
        
        /// <inheritdoc />
        public IXmlPanelResources Resources
        {
            get => _resources;
            set => SetProperty(ref _resources, value);
        }

        /// <inheritdoc />
        public IOptionVirtualizedTreeViewModel<ITreeNavigatorLinkNode> TreeNavigator
        {
            get => _navigator;
            private set => SetProperty(ref _navigator, value);
        }

        /// <inheritdoc />
        public IXmlPanelContentViewModel Content
        {
            get => _activeContent;
            set => SetProperty(ref _activeContent, value);
        }

        /// <summary>
        /// Gets a view model representing an empty content.
        /// </summary>
        private IXmlPanelContentViewModel EmptyContent { get; }

        /// <inheritdoc />
        public void Update()
        {
            // If the inputs are incomplete or Deserialize throws, the panel is left with an empty
            // table and the placeholder, while TreeNavigator keeps its previous value.
            _contentLookup.Clear();            
            Content = EmptyContent;

            if (ContentUri != null && Serializer != null && Resources != null)
            {
                var schema = Serializer.Deserialize(ContentUri);
                BuildContentLookup(schema);

                // Picks the view model of the schema's first content entry, provided some
                // navigator link refers to it; otherwise the placeholder stays.
                Content = _contentLookup.Values.FirstOrDefault(x =>
                    x.ContentSource != null &&
                    x.ContentSource == schema.Contents.FirstOrDefault() &&
                    _contentLookup.ContainsKey(x.ContentSource.Id)) ?? EmptyContent;

                var dataSource = new TreeNavigatorDataSource(schema.TreeNavigator, Resources);
                dataSource.PropertyChanged += OnSelectedTopicChanged;

                // TreeNavigator is assigned before SelectAndExpand runs, because any Selection
                // change raised reaches OnSelectedTopicChanged, which reads TreeNavigator.Source.
                TreeNavigator = new OptionVirtualizedTreeViewModel<ITreeNavigatorLinkNode>()
                {
                    Source = dataSource
                };

                // Opens the tree at the topic now shown; this reads Content.ContentSource, so it
                // runs only when the match above succeeded.
                if (Content != EmptyContent)
                {
                    dataSource.SelectAndExpand(dataSource.FindNode(Content.ContentSource.Id));
                }
            }
        }

        private void BuildContentLookup(IXmlPanelSchema schema)
        {
            // Only navigator links feed the table, so a content entry that no link names gets no
            // view model and can never be shown.
            foreach (IXmlPanelTreeNavigatorLink link in schema.TreeNavigator.Links)
            {
                RegisterLinks(link, schema.Contents);
            }
        }

        private void RegisterLinks(
            IXmlPanelTreeNavigatorLink link,
            IEnumerable<IXmlPanelContent> contents)
        {
            if (link.Topic != null)
            {
                // When no content has the topic's id, content is null and a view model is still
                // created around it.
                var content = contents.FirstOrDefault(x => x.Id == link.Topic);
                // Dictionary.Add throws if two links name the same topic, which aborts the rest of
                // Update with the placeholder shown.
                _contentLookup.Add(link.Topic, new XmlPanelContentViewModel(content, Resources));
            }

            foreach (IXmlPanelTreeNavigatorLink childLink in link.ChildLinks)
            {
                RegisterLinks(childLink, contents);
            }
        }
        
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(ContentUri) ||
                args.PropertyName == nameof(Serializer) ||
                args.PropertyName == nameof(Resources))
            {
                Update();
            }
        }

        private void OnSelectedTopicChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName != nameof(TreeNavigatorDataSource.Selection))
            {
                return;
            }

            // Only the first selected item counts, and Cast throws if that item is not an
            // ITreeNavigatorLinkNode.
            var node = TreeNavigator.Source.Selection
                .Cast<ITreeNavigatorLinkNode>().FirstOrDefault();

            // No selection or a node without a registered topic shows the placeholder rather than
            // leaving the previous topic on screen.
            if (node != null && _contentLookup.TryGetValue(node.Id, out IXmlPanelContentViewModel content))
            {
                Content = content;
            }
            else
            {
                Content = EmptyContent;
            }
        }
    }
}
