/*
 * Registers an editor content type for files ending in ".hdbsql" and the classification types that
 * color its text. It also supplies a format definition, mostly a foreground color, for each type,
 * and a provider that hands out one classifier per text buffer. The content type, type and format
 * definitions are static MEF exports, which the editor reads through their attributes. The
 * provider is the only part with runtime logic: when the editor opens an HDBSQL buffer, it asks
 * the provider for a classifier. The classifier then maps text spans to the type names declared
 * here, and those names select the colors defined below.
 */
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using System.Windows.Media;
using System.Windows.Controls;
using System.Linq;

namespace HXEToolBox.EditorExtension
{
    /// <summary>
    /// Holds the content-type, file-extension and classification-type exports together with the
    /// nested format classes. The exported fields are never assigned, because the editor reads only
    /// the attributes attached to them, so these fields stay null at runtime.
    /// </summary>
    static class HdbSqlEditorClassifierClassificationDefinition
    {
        #region Language and definitions

        /// <summary>
        /// Defines the "HDBSQL" content type.
        /// </summary>
        [Export]
        [Name("HDBSQL")]
        [BaseDefinition("code")]
        internal static ContentTypeDefinition HANASqlContentTypeDefinition;

        /// <summary>
        /// Defines file extension for ".hdbsql" files
        /// </summary>
        [Export]
        [FileExtension(".hdbsql")]
        [ContentType("HDBSQL")]
        internal static FileExtensionToContentTypeDefinition HANASqlFileExtensionDefinition;
        #endregion

        #region Classification types

        /// <summary>
        /// Each classification type is identified only by its Name string, and each format class
        /// below refers back to it through ClassificationTypeNames. Renaming a type here means
        /// renaming the matching format's ClassificationTypeNames as well, or that category loses
        /// its color.
        /// </summary>
        [Export]
        [Name("HDBSQL_Datetime_types")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Datetime_types")]
        internal static ClassificationTypeDefinition HANASqlDatetime_typesDefinition;

        [Export]
        [Name("HDBSQL_Numeric_types")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Numeric_types")]
        internal static ClassificationTypeDefinition HANASqlNumeric_typesDefinition;

        [Export]
        [Name("HDBSQL_Boolean_type")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Boolean_type")]
        internal static ClassificationTypeDefinition HANASqlBoolean_typeDefinition;

        [Export]
        [Name("HDBSQL_Character_string_types")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Character_string_types")]
        internal static ClassificationTypeDefinition HANASqlCharacter_string_typesDefinition;

        [Export]
        [Name("HDBSQL_Binary_types")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Binary_types")]
        internal static ClassificationTypeDefinition HANASqlBinary_typesDefinition;

        [Export]
        [Name("HDBSQL_Large_Object_types")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Large_Object_types")]
        internal static ClassificationTypeDefinition HANASqlLarge_Object_typesDefinition;

        [Export]
        [Name("HDBSQL_Multivalued_types")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Multivalued_types")]
        internal static ClassificationTypeDefinition HANASqlMultivalued_typesDefinition;

        [Export]
        [Name("HDBSQL_Spatial_types")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Spatial_types")]
        internal static ClassificationTypeDefinition HANASqlSpatial_typesDefinition;

        /// <summary>
        /// "HDBSQL_Reserved_Words" (with underscore) and the later "HDBSQL_ReservedWords" are two
        /// separate types, and each has its own format class. Both are currently blue, so merging
        /// or renaming either requires updating both pairs.
        /// </summary>
        [Export]
        [Name("HDBSQL_Reserved_Words")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Reserved_Words")]
        internal static ClassificationTypeDefinition HANASqlReserved_WordsDefinition;

        [Export]
        [Name("HDBSQL_Operator")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Operator")]
        internal static ClassificationTypeDefinition HANASqlOperatorDefinition;

        [Export]
        [Name("HDBSQL_Predicates")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Predicates")]
        internal static ClassificationTypeDefinition HANASqlPredicatesDefinition;

        [Export]
        [Name("HDBSQL_Functions")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Functions")]
        internal static ClassificationTypeDefinition HANASqlFunctionsDefinition;

        [Export]
        [Name("HDBSQL_Statement")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Statement")]
        internal static ClassificationTypeDefinition HANASqlStatementDefinition;

        /// <summary>
        /// Unlike the other categories, this one declares no DisplayName, so only its Name
        /// identifies it.
        /// </summary>
        [Export]
        [Name("HDBSQL_string")]
        [BaseDefinition("HDBSQL")]
        internal static ClassificationTypeDefinition HANASqlStringDefinition; // (basically quoted strings)

        [Export]
        [Name("HDBSQL_comments")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Comments")]
        internal static ClassificationTypeDefinition HANASqlCommentDefinition;

        /// <summary>
        /// Distinct from "HDBSQL_Reserved_Words" above; the two names differ only by the
        /// underscore, so a typo in either string silently selects the other category.
        /// </summary>
        [Export]
        [Name("HDBSQL_ReservedWords")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_ReservedWords")]
        internal static ClassificationTypeDefinition HANASql_ReservedWordsDefinition; //words that seam to be part of standard compliant

        [Export]
        [Name("HDBSQL_Object")]
        [BaseDefinition("HDBSQL")]
        [DisplayName("HDBSQL_Object")]
        internal static ClassificationTypeDefinition HANASql_ObjectDefinition;

        /// <summary>
        /// The lowercase "hdbSqlEditorClassifier" must match the ClassificationTypeNames on
        /// HdbSqlEditorClassifierFormat, declared outside this class.
        /// </summary>
        [Export]
        [Name("hdbSqlEditorClassifier")]
        internal static ClassificationTypeDefinition HdbSqlEditorClassifierDefinition;
        #endregion

        #region HANASqlStringClassificationTypedefinition


        /// <summary>
        /// Every format class follows one pattern: ClassificationTypeNames links it to a type
        /// above, ContentType restricts it to HDBSQL buffers, and its constructor sets only
        /// ForegroundColor. Its Name should stay unique among exported EditorFormatDefinition
        /// instances.
        /// </summary>
        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_string")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_string")]
        internal sealed class HANASqlStringFormat : ClassificationFormatDefinition
        {
            public HANASqlStringFormat()
            {
                // Quoted strings and comments both use DarkGreen, so the two cannot be told apart
                // by color alone.
                this.ForegroundColor = Colors.DarkGreen;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_comments")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_comments")]
        internal sealed class HANASqlCommentsFormat : ClassificationFormatDefinition
        {
            public HANASqlCommentsFormat()
            {
                this.ForegroundColor = Colors.DarkGreen;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Datetime_types")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Datetime_types")]
        internal sealed class HANASqlDatetime_typesFormat : ClassificationFormatDefinition
        {
            public HANASqlDatetime_typesFormat()
            {
                // Blue is shared by all the data-type categories, both reserved-word categories,
                // operators, predicates and functions. Only statements (DarkRed), objects (Purple)
                // and the green string/comment pair stand out from the rest.
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Numeric_types")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Numeric_types")]
        internal sealed class HANASqlNumeric_typesFormat : ClassificationFormatDefinition
        {
            public HANASqlNumeric_typesFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Boolean_type")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Boolean_type")]
        internal sealed class HANASqlBoolean_typeFormat : ClassificationFormatDefinition
        {
            public HANASqlBoolean_typeFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Character_string_types")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Character_string_types")]
        internal sealed class HANASqlCharacter_string_typesFormat : ClassificationFormatDefinition
        {
            public HANASqlCharacter_string_typesFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Binary_types")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Binary_types")]
        internal sealed class HANASqlBinary_typesFormat : ClassificationFormatDefinition
        {
            public HANASqlBinary_typesFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Large_Object_types")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Large_Object_types")]
        internal sealed class HANASqlLarge_Object_typesFormat : ClassificationFormatDefinition
        {
            public HANASqlLarge_Object_typesFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Multivalued_types")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Multivalued_types")]
        internal sealed class HANASqlMultivalued_typesFormat : ClassificationFormatDefinition
        {
            public HANASqlMultivalued_typesFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Spatial_types")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Spatial_types")]
        internal sealed class HANASqlSpatial_typesFormat : ClassificationFormatDefinition
        {
            public HANASqlSpatial_typesFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Reserved_Words")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Reserved_Words")]
        internal sealed class HANASqlReserved_WordsFormat : ClassificationFormatDefinition
        {
            public HANASqlReserved_WordsFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Operator")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Operator")]
        internal sealed class HANASqlOperatorFormat : ClassificationFormatDefinition
        {
            public HANASqlOperatorFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Predicates")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Predicates")]
        internal sealed class HANASqlPredicatesFormat : ClassificationFormatDefinition
        {
            public HANASqlPredicatesFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Functions")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Functions")]
        internal sealed class HANASqlFunctionsFormat : ClassificationFormatDefinition
        {
            public HANASqlFunctionsFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_ReservedWords")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_ReservedWords")]
        internal sealed class HANASqlReservedWordsFormat : ClassificationFormatDefinition
        {
            public HANASqlReservedWordsFormat()
            {
                this.ForegroundColor = Colors.Blue;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Statement")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Statement")]
        internal sealed class HANASqlStatementFormat : ClassificationFormatDefinition
        {
            public HANASqlStatementFormat()
            {
                // Statements are the one category shown in DarkRed.
                this.ForegroundColor = Colors.DarkRed;
            }
        }

        [Export(typeof(EditorFormatDefinition))]
        [ClassificationType(ClassificationTypeNames = "HDBSQL_Object")]
        [ContentType("HDBSQL")]
        [Name("HDBSQL_Object")]
        internal sealed class HANASqlObjectFormat : ClassificationFormatDefinition
        {
            public HANASqlObjectFormat()
            {
                // Objects are the one category shown in Purple.
                this.ForegroundColor = Colors.Purple;
            }
        }



        #endregion
    }

    #region editor format definition

    /// <summary>
    /// Defines an editor format for the HdbSqlEditorClassifier type with a human readable display name.
    /// </summary>
    [Export(typeof(EditorFormatDefinition))]
    [ClassificationType(ClassificationTypeNames = "hdbSqlEditorClassifier")]
    [Name("hdbSqlEditorClassifier")]
    [UserVisible(true)] //set to false to hide it from the editor format items list
    [Order(Before = Priority.Default)]
    internal sealed class HdbSqlEditorClassifierFormat : ClassificationFormatDefinition
    {
        /// <summary>
        /// UserVisible(true) lists this format among the editor's font and color items.
        /// Order(Before = Priority.Default) places it ahead of default-priority formats.
        /// </summary>
        public HdbSqlEditorClassifierFormat()
        {
            // This display name is the label users see in that list, instead of the internal name
            // "hdbSqlEditorClassifier".
            this.DisplayName = "SAP HANA SQL Script Editor"; //human readable version of the name
        }
    }
    #endregion

    #region Classifier provider

    /// <summary>
    /// Because of ContentType("HDBSQL"), the editor consults this provider only for buffers of that
    /// content type, which the extension mapping above ties to .hdbsql files.
    /// classificationRegistry is filled in by MEF import before GetClassifier is called.
    /// </summary>
    [Export(typeof(IClassifierProvider))]
    [ContentType("HDBSQL")]
    internal class HdbSqlEditorClassifierProvider : IClassifierProvider
    {
        /// <summary>
        /// Import the classification registry to be used for getting a reference
        /// to the custom classification type later.
        /// </summary>
        [Import]
        private IClassificationTypeRegistryService classificationRegistry;

        public IClassifier GetClassifier(ITextBuffer buffer)
        {
            // GetOrCreateSingletonProperty stores the classifier in the buffer's property bag,
            // keyed by its type. The first call for a buffer constructs it with the imported
            // registry, and later calls for the same buffer return that same instance, so several
            // views on one buffer share one classifier.
            return buffer.Properties.GetOrCreateSingletonProperty<HdbSqlEditorClassifier>(() => new HdbSqlEditorClassifier(this.classificationRegistry, buffer));
        }
    }
    #endregion //Classifier provider
}
