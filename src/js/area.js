// 省份和城市列表；selectcityarea 按所选省份填充城市列表
var area_city = {
	"北京": ["东城区", "西城区", "朝阳区", "海淀区"],
	"上海": ["黄浦区", "徐汇区", "浦东新区"],
	"广东": ["广州", "深圳", "珠海", "汕头"],
	"浙江": ["杭州", "宁波", "温州"],
	"江苏": ["南京", "苏州", "无锡"]
};

function selectcityarea(provinceListId, cityListId, formName) {
	var province = document.getElementById(provinceListId).value;
	var city = document.forms[formName].elements[document.getElementById(cityListId).name];
	var list = area_city[province] || [];
	city.options.length = 0;
	city.options.add(new Option("请选择城市", ""));
	for (var i = 0; i < list.length; i++) {
		city.options.add(new Option(list[i], list[i]));
	}
}
