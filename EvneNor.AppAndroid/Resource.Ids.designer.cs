// Resource ids the app uses that the generated pieces above do not hold; values keep aapt's type ranges.
namespace EvneNor.AppAndroid
{
	public partial class Resource
	{
		public partial class Color
		{
			public const int grey = 2131034112;
			public const int invalidText = 2131034113;
			public const int primary_dark = 2131034114;
			public const int red = 2131034115;
			public const int secondaryText = 2131034116;
			public const int text_default = 2131034117;
		}
		public partial class Drawable
		{
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public const int Calendar_48 = 2131165184;
			public const int Category = 2131165185;
			public const int Contact_deskaddressbook = 2131165297;
			public const int Detail = 2131165186;
			public const int File_box = 2131165187;
			public const int Icone_Caixa_Amarela = 2131165188;
			public const int Icone_Caixa_Azul = 2131165189;
			public const int Icone_Caixa_Cinza = 2131165190;
			public const int Icone_Caixa_Verde = 2131165191;
			public const int Icone_Caixa_Vermelha = 2131165192;
			public const int Location_outline = 2131165381;
			public const int Np_receipt_1326674_000000 = 2131165193;
			public const int Np_t_109955_0_00000000_000000_1 = 2131165194;
			public const int Observacoes = 2131165320;
			public const int baseline_assignment_18 = 2131165195;
			public const int baseline_timer_18 = 2131165196;
			public const int devolvida_background = 2131165197;
			public const int gm1 = 2131165198;
			public const int gm2 = 2131165199;
			public const int notification_icon = 2131165200;
		}
		public partial class Id
		{
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public const int _aviso = 2131230720;
			public const int _aviso_texto = 2131230721;
			public const int _cpf_edit_text = 2131230722;
			public const int _cpf_layout = 2131230723;
			public const int _list_view = 2131230724;
			public const int _login_button = 2131230725;
			public const int _telefone_edit_text = 2131230726;
			public const int _telefone_layout = 2131230727;
			public const int aceitar_button = 2131230728;
			public const int aceitar_recusar = 2131230729;
			public const int aceitar_recusar_texto = 2131230730;
			public const int aceitarrecusar_layout = 2131230731;
			public const int aceitarrecusar_textView = 2131230732;
			public const int acoesButton = 2131230733;
			public const int action_adicionar = 2131230734;
			public const int action_sincronizar = 2131230735;
			public const int action_update = 2131230736;
			public const int adicionarAssinaturaButton = 2131230737;
			public const int adicionarFotoButton = 2131230738;
			public const int adicionarOcorrencia1Button = 2131230739;
			public const int adicionarOcorrencia2Button = 2131230740;
			public const int assinatura = 2131230741;
			public const int assinaturaError = 2131230742;
			public const int assinaturaLayout = 2131230743;
			public const int assinaturaView = 2131230744;
			public const int atualizar = 2131230745;
			public const int aviso = 2131230746;
			public const int avisoTexto = 2131230747;
			public const int aviso_layout = 2131230748;
			public const int aviso_textView = 2131230749;
			public const int aviso_texto = 2131230750;
			public const int cancelarButton = 2131230751;
			public const int clearButton = 2131230752;
			public const int clienteTextView = 2131230753;
			public const int contatoTextView = 2131230754;
			public const int disabledOverlay = 2131230755;
			public const int distanciaTextView = 2131230756;
			public const int download = 2131230757;
			public const int editarAssinaturaButton = 2131230758;
			public const int enderecoTextView = 2131230935;
			public const int fotoError = 2131230759;
			public const int fotosGrid = 2131230760;
			public const int fotosLayout = 2131230761;
			public const int imageView = 2131230762;
			public const int infoTextView = 2131230763;
			public const int informacoesDepositoTextView = 2131230998;
			public const int informacoesTextView = 2131230764;
			public const int iniciarServico = 2131230765;
			public const int iniciarServicoButton = 2131230766;
			public const int linearLayoutLinks = 2131230767;
			public const int list = 2131230768;
			public const int listView = 2131230769;
			public const int list_view = 2131230770;
			public const int loading = 2131230771;
			public const int login2_codigo = 2131230772;
			public const int login2_codigolayout = 2131230773;
			public const int login2_instrucao = 2131230774;
			public const int login2_login = 2131230775;
			public const int login2_reenviar = 2131230776;
			public const int map = 2131230777;
			public const int mapButton = 2131231029;
			public const int menu_sair = 2131230778;
			public const int nomeTextView = 2131230779;
			public const int numeroTextView = 2131231109;
			public const int observacoes = 2131230780;
			public const int observacoesEditText = 2131230781;
			public const int observacoesLayout = 2131230782;
			public const int ocorrencia = 2131230783;
			public const int ocorrenciasChevron = 2131230784;
			public const int ocorrenciasTitle = 2131230785;
			public const int openOSButton = 2131231118;
			public const int ordemServicoDivider = 2131231120;
			public const int ordemServicoLayout = 2131231121;
			public const int ordemServicoTextView = 2131231119;
			public const int ordensServicoButton = 2131230786;
			public const int paradaDistanciaInicioFim = 2131230787;
			public const int paradaEtapas = 2131230788;
			public const int paradaSituacao = 2131230789;
			public const int paradaTitulo = 2131230790;
			public const int previewView = 2131230791;
			public const int primaryTextView = 2131230792;
			public const int progress_message = 2131231146;
			public const int recebedor = 2131230793;
			public const int recebedorDocumentoEditText = 2131230794;
			public const int recebedorDocumentoLayout = 2131230795;
			public const int recebedorNomeEditText = 2131230796;
			public const int recebedorNomeLayout = 2131230797;
			public const int recusar_button = 2131230798;
			public const int registroOcorrenciaList = 2131230799;
			public const int removerAssinaturaButton = 2131230800;
			public const int salvarButton = 2131230801;
			public const int secondaryTextView = 2131230802;
			public const int sincronizarButton = 2131230803;
			public const int sincronizar_dados_button = 2131230804;
			public const int situacaoTextView = 2131230805;
			public const int tabLayout = 2131230806;
			public const int terminarServico = 2131230807;
			public const int tipoTextView = 2131230808;
			public const int titulo = 2131230809;
			public const int tituloTextView = 2131230810;
			public const int toolbar = 2131230811;
			public const int update = 2131230812;
			public const int viewPager = 2131230813;
			public const int voltarButton = 2131230814;
			public const int webView = 2131230815;
		}
		public partial class Layout
		{
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public const int EtapaViewHolder = 2131427328;
			public const int OrdemServico = 2131427329;
			public const int RegistrarOcorrencia = 2131427330;
			public const int activity_login2 = 2131427331;
			public const int activity_login_1 = 2131427332;
			public const int activity_main = 2131427333;
			public const int activity_ordens_servico = 2131427334;
			public const int activity_with_recycler_list_view = 2131427335;
			public const int adapter_parada = 2131427336;
			public const int adapter_registro_ocorrencia = 2131427337;
			public const int adapter_titulo = 2131427338;
			public const int assinatura_layout = 2131427339;
			public const int barcode_scanner = 2131427340;
			public const int depositoViewHolder = 2131427457;
			public const int dialog_progress = 2131427455;
			public const int fotoGridViewHolder = 2131427341;
			public const int fragment_mapa = 2131427342;
			public const int fragment_ordensservico = 2131427343;
			public const int hDividerViewHolder = 2131427344;
			public const int ordemServicoHeaderViewHolder = 2131427345;
			public const int ordemServicoViewHolder = 2131427346;
			public const int packHeaderViewHolder = 2131427347;
			public const int packViewHolder = 2131427348;
			public const int pack_activity = 2131427349;
			public const int paradaHeaderViewHolder = 2131427350;
			public const int paradaPage = 2131427351;
			public const int activity_web_view = 2131427352;
		}
		public partial class Menu
		{
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public const int base_menu = 2131558400;
			public const int main = 2131558401;
			public const int menu_itens_mapa = 2131558402;
			public const int ordem_servico_acoes = 2131558403;
			public const int ordens_servico_menu = 2131558404;
			public const int orderserviceview = 2131558405;
			public const int updateMenu = 2131558406;
		}
		public partial class Raw
		{
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public const int new_notification = 2131820544;
			public const int ringtone = 2131820545;
			public const int style = 2131820546;
		}
		public partial class String
		{
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			public const int ErroCampoObrigatorio = 2131886080;
			public const int campo_obrigatorio = 2131886081;
		}
	}
}
